/*
 * Stores four border appearance values as plain strings on top of the inherited control settings,
 * and offers a copy constructor that duplicates them from another instance. No value is parsed or
 * checked here, so any string, including null, is kept as given.
 */
namespace alnevan.galnelio.ui
{
    public class BorderControlSettings : ControlSettings
    {
        /// <summary>
        /// Each backing field stays null until its property is set.
        /// </summary>
        private string _borderThickness;
        
        private string _borderBrush;
        
        private string _background;

        private string _cornerRadius;
        
        public string BorderThickness
        {
            get
            {
                return this._borderThickness;
            }
            set
            {
                this._borderThickness = value;
            }
        }
        
        public string BorderBrush
        {
            get
            {
                return this._borderBrush;
            }
            set
            {
                this._borderBrush = value;
            }
        }

        public string Background
        {
            get
            {
                return this._background;
            }
            set
            {
                this._background = value;
            }
        }

        public string CornerRadius
        {
            get
            {
                return this._cornerRadius;
            }
            set
            {
                this._cornerRadius = value;
            }
        }

        public BorderControlSettings()
            : base()
        {
        }

        /// <summary>
        /// Copies only the four border values. base() receives nothing from the source, so
        /// inherited settings are not taken from it, and a null source throws at the first read.
        /// </summary>
        public BorderControlSettings(BorderControlSettings borderControlSettings)
            :base()
        {
            this.BorderThickness = borderControlSettings.BorderThickness;
            this.BorderBrush = borderControlSettings.BorderBrush;
            this.Background = borderControlSettings.Background;
            this.CornerRadius = borderControlSettings.CornerRadius;            
        }
    }
}
