/*
 * Default is 0, then View and Container, so an unset scope reads as Default.
 */
namespace alnevan.galnelio.blockscript.blocks {
    public enum ControlNameScope {
        Default,
        View,
        Container,
    }
}
