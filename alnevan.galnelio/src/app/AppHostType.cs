/*
 * Names a kind of app host, loaded through AppHostTypeLoader.
 */
using alnevan.galnelio.loader;
using alnevan.galnelio.appresource;
using alnevan.galnelio.app.loader;
using alnevan.galnelio.common;
using Galnelio = alnevan.galnelio;

namespace alnevan.galnelio.app
{
    [Loader(typeof(AppHostTypeLoader))]
    public class AppHostType
    {
        private string _name;

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public AppHostType()
        {
        }

        /// <summary>
        /// Copies only the name, the type's one field, into the new instance.
        /// </summary>
        public AppHostType(AppHostType appHostType)
        {
            this.Name = appHostType.Name;
        }
    }
}
