/*
 * Describes a portable view as an app resource: its key, label, default template, default logo
 * option name, disabled flag, app name, current logo option, and lists of logo options and data
 * sources, mapped by PortableViewLoader. The default constructor starts both lists empty. The copy
 * constructor builds new lists of new LogoOption and DataSource objects, so changing the copy's
 * lists leaves the source's lists unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.appresource;
using alnevan.galnelio.data;
using alnevan.galnelio.entity;
using alnevan.galnelio.loader;
using alnevan.galnelio.portableview.loader;

namespace alnevan.galnelio.portableview
{
    [Loader(typeof(PortableViewLoader))]
    public class PortableView : AppResourceBase
    {
        public PortableView()
        {
            Key = new EntityKey();
            LogoOptions = new List<LogoOption>();
            DataSources = new List<DataSource>();
        }

        public PortableView(PortableView portableView, bool copyKeys)
            : base(portableView)
        {
            // Keeps the source key by reference only when copyKeys is true and the source key is
            // non-null; otherwise the copy gets a new EntityKey.
            Key = copyKeys && portableView.Key != null ? portableView.Key : new EntityKey();

            LogoOptions = new List<LogoOption>(portableView.LogoOptions.Count);
            foreach (LogoOption option in portableView.LogoOptions)
                LogoOptions.Add(new LogoOption(option, true));

            Label = portableView.Label;

            Name = portableView.Name;
            AppName = portableView.AppName;
            DefaultTemplate = portableView.DefaultTemplate;
            DefaultLogoOption = portableView.DefaultLogoOption;
            Disabled = portableView.Disabled;

            if(portableView.LogoOption != null)
                LogoOption = new LogoOption(portableView.LogoOption, true);

            // A null or empty source list gives an empty list, so DataSources is never null right
            // after copying.
            DataSources = new List<DataSource>();
            if (portableView.DataSources != null && portableView.DataSources.Any())
            {
                foreach (DataSource dataSource in portableView.DataSources)
                    DataSources.Add(new DataSource(dataSource));
            }
        }

        public EntityKey Key { get; set; }

        public string Label { get; set; }

        public string DefaultTemplate { get; set; }

        public string DefaultLogoOption { get; set; }

        public bool Disabled { get; set; }

        public LogoOption LogoOption { get; set; }

        public List<LogoOption> LogoOptions { get; set; }

        public string AppName { get; set; }

        public List<DataSource> DataSources { get; set; }
    }
}
