/*
 * Converts a MenuResult to and from a MenuResult element. The optional menu is handled as a nested
 * element through the shared MenuLoader, alongside the entity id and correlation id values.
 */
using alnevan.galnelio.ui.loader;
using System.Xml.Linq;
using alnevan.galnelio.utility;


namespace alnevan.galnelio.ui.loader
{
    public class MenuResultLoader
    {
        /// <summary>
        /// One MenuLoader is reused for every call on this instance.
        /// </summary>
        protected MenuLoader _menuLoader = new MenuLoader();


        public MenuResult CreateFromXml(XElement menuResultXml)
        {
            var menuResult = new MenuResult();

            var menuXml = menuResultXml.Element("Menu");
            // A missing Menu element leaves menuResult.Menu unset. On write, a null Menu likewise
            // emits no element, so the two directions mirror each other.
            if (menuXml != null)
            {
                menuResult.Menu = _menuLoader.CreateFromXml(menuXml);
            }
            menuResult.EntityActionEntityId = menuResultXml.GetLong("EntityActionEntityId");
            menuResult.CorrelationId = menuResultXml.GetGuid("CorrelationId");

            return menuResult;
        }

        public XElement CreateXml(MenuResult menuResult)
        {
            var menuResultXml = new XElement("MenuResult");

            if (menuResult.Menu != null)
            {
                menuResultXml.Add(_menuLoader.CreateXml(menuResult.Menu));
            }
            menuResultXml.SetValue("EntityActionEntityId", menuResult.EntityActionEntityId);
            menuResultXml.SetValue("CorrelationId", menuResult.CorrelationId);

            return menuResultXml;
        }


    }
}
