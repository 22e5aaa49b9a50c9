/*
 * Holds a list of app strings for licensing, with an empty list by default.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace alnevan.galnelio.app
{
    public class AppLicensing
    {
        private List<String> _apps;

        public List<String> Apps
        {
            get { return _apps; }
            set { _apps = value; }
        }

        public AppLicensing()
        {
            Apps = new List<String>() ;
        }

        /// <summary>
        /// Fills a fresh list, so adds or removes on either object leave the other untouched. A
        /// null source list yields an empty one.
        /// </summary>
        public AppLicensing(AppLicensing appLicensing)
        {
            Apps = new List<String>();
            if (appLicensing.Apps != null)
            {
                Apps.AddRange(appLicensing.Apps);
            }
        }
    }
}
