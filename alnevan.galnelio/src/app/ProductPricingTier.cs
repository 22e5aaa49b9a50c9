/*
 * Stores one tier as a long MinimumQuantity with decimal UnitPrice and RenewalPrice. Nothing
 * checks ranges, so zero or negative values are accepted as given; the copy constructor copies all
 * three values.
 */
namespace alnevan.galnelio.app  {
	public class ProductPricingTier
	{
		private long _minimumQuantity;
		private decimal _unitPrice;
		private decimal _renewalPrice;
		
		public long MinimumQuantity 
		{
			get { return _minimumQuantity; }
			set { _minimumQuantity = value; }
		}

		public decimal UnitPrice 
		{
			get { return _unitPrice; }
			set { _unitPrice = value; }
		}

		public decimal RenewalPrice 
		{
			get { return _renewalPrice; }
			set { _renewalPrice = value; }
		}		

		public ProductPricingTier() { }

		public ProductPricingTier(ProductPricingTier productPricingTier)
		{
			MinimumQuantity = productPricingTier.MinimumQuantity;
			UnitPrice = productPricingTier.UnitPrice;
			RenewalPrice = productPricingTier.RenewalPrice;
		}		
	}

}
