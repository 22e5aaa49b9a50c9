/*
 * Holds an image type and its raw bytes, with a copy constructor.
 */
using alnevan.galnelio.store.product;

namespace alnevan.galnelio.app  {
	public class ProductImage
	{
		private ProductImageType _imageType;
		private byte[] _imageData;

		public ProductImageType ImageType
		{
			get { return _imageType; }
			set { _imageType = value; }
		}

		public byte[] ImageData
		{
			get { return _imageData; }
			set { _imageData = value; }
		}

        public ProductImage() { }

        public ProductImage(ProductImage productImage)
		{
			ImageType = productImage.ImageType;
			// The byte array reference is shared, not cloned, so writing to the bytes through
			// either image changes both.
			ImageData = productImage.ImageData;
        }		
	}

}
