/*
 * Describes an install-app directive carrying two strings, CompanyPath and App. Both are read and
 * written through the property collection, with setters that return the directive for chaining.
 */
using System;
using alnevan.galnelio.property;
namespace alnevan.galnelio.hub.definition.directive
{
    public class InstallAppDirective : Directive
    {

        public String CompanyPath()
        {
            return Properties.String(Names.CompanyPath);
        }

        public InstallAppDirective CompanyPath(String companyPath)
        {
            Properties.String(Names.CompanyPath, companyPath);
            return this;
        }
        
        
        public String App()
        {
            return Properties.String(Names.App);
        }

        public InstallAppDirective App(String app)
        {
            Properties.String(Names.App, app);
            return this;
        }
        
        
        /// <summary>
        /// Creates the directive under the InstallApp name. The other constructor wraps stored
        /// properties instead.
        /// </summary>
        public InstallAppDirective()
        :
            base(Names.InstallApp) 
        {}

        public InstallAppDirective(PropertyCollection properties)
        :
            base(properties) 
        {}

        static class Names
        {
            public const string InstallApp = "InstallApp";
            public const string CompanyPath = "CompanyPath";
            public const string App = "App";
        }
    }
}
