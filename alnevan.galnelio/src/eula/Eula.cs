using System.Collections.Generic;
using alnevan.galnelio.appresource;
using alnevan.galnelio.eula.loader;
using alnevan.galnelio.loader;

namespace alnevan.galnelio.eula
{
    /// <summary>
    /// The attribute ties this type to EulaLoader for XML conversion.
    /// </summary>
    [Loader(typeof(EulaLoader))]
    public class Eula : AppResourceBase
    {
        private int _version;
        private List<EulaBody> _bodies;

        /// <summary>
        /// Protected End-User license Agreement (EULA) version
        /// </summary>
        public int Version
        {
            get { return _version; }
            set { _version = value; }
        }

        /// <summary>
        /// EULAs may have multiple translated languages. Therefore, a EULA is represented
        /// as a collection of EulaBody objects.
        /// </summary>
        public List<EulaBody> Bodies
        {
            get { return _bodies; }
            set { _bodies = value; }
        }

        public Eula()
        {
            Bodies = new List<EulaBody>();
        }

        /// <summary>
        /// Bodies is a new list holding the same EulaBody instances, so editing a body through
        /// either Eula affects both.
        /// </summary>
        public Eula(Eula eula)
            : base(eula)
        {
            Name = eula.Name;
            Version = eula.Version;
            Bodies = new List<EulaBody>();
            // A null source list gives an empty list, never null.
            if (eula.Bodies != null)
            {
                eula.Bodies.ForEach(body =>
                               {
                                   Bodies.Add(body);
                               });
            }
        }
    }
}
