/*
 * Holds the list of EULAs, by name and version, that a configuration requires; both constructors
 * leave RequiredEulas non-null.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.eula
{
    public class EulaConfiguration
    {
        private List<RequiredEula> _requiredEulas;

        public  List<RequiredEula> RequiredEulas
        {
            get { return _requiredEulas; }
            set { _requiredEulas = value; }
        }

        public EulaConfiguration()
        {
            RequiredEulas = new List<RequiredEula>();
        }

        /// <summary>
        /// Only the list is copied: the new list holds the same RequiredEula objects, so editing an
        /// entry shows through both configurations, while adding or removing entries does not. A
        /// null source list yields an empty one.
        /// </summary>
        public EulaConfiguration(EulaConfiguration eulaConfiguration)
        {
            this.RequiredEulas = new List<RequiredEula>();
            if (eulaConfiguration.RequiredEulas != null)
            {
                foreach (var eula in eulaConfiguration.RequiredEulas)
                {
                    this.RequiredEulas.Add(eula);
                }
            }
        }
    }
}
