/*
 * Checks out a cart for personal and purchasing domains, and syncs with the account system.
 */
namespace alnevan.galnelio.store.checkout {

    public interface ICheckoutProvider {

        CheckoutResult Checkout(string cartIdentifier, string personalDomainKey, string purchasingDomainKey);

        void SyncWithAccountSystem();
    }
}
