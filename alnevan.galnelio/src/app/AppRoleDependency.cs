/*
 * Names another role that a role depends on, by app label, role label and a reference string. It
 * is an app resource, and AppRole copies its dependencies through the copy constructor here.
 */
using System;
using System.ComponentModel.DataAnnotations;
using alnevan.galnelio.appresource;
using alnevan.galnelio.store;

namespace alnevan.galnelio.app
{
    public class AppRoleDependency : AppResourceBase
    {
        private String _appLabel;
        private String _ref;
        private String _roleLabel;
        
        public AppRoleDependency()
        {

        }

        /// <summary>
        /// Copies base state, then the three strings. The source must be non-null.
        /// </summary>
        public AppRoleDependency(AppRoleDependency appRoleDependency)
            : base(appRoleDependency)
        {
            AppLabel = appRoleDependency.AppLabel;
            Ref = appRoleDependency.Ref;
            RoleLabel = appRoleDependency.RoleLabel;
        }

        public String AppLabel
        {
            get { return _appLabel; }
            set { _appLabel = value; }
        }

        public String Ref
        {
            get { return _ref; }
            set { _ref = value; }
        }

        public String RoleLabel
        {
            get { return _roleLabel; }
            set { _roleLabel = value; }
        }
    }
}
