/*
 * Holds one boolean, IsInstalled, which FieldWireInstalledLoader writes as an IsInstalled
 * attribute and reads back through GetBool.
 */
using alnevan.galnelio.utility;
using System.ComponentModel.DataAnnotations;

namespace alnevan.galnelio.fieldwire
{
    /// <summary>
    /// This class represents the FieldWireInstalled
    /// </summary>
   public class FieldWireInstalled
    {

   
        private bool _isInstalled;


        public bool IsInstalled
        {
            get { return _isInstalled; }
            set { _isInstalled = value; }
        }

    }
}
