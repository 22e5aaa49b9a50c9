using System.Collections.Generic;
using alnevan.galnelio.appresource;
using alnevan.galnelio.hook;
using alnevan.galnelio.script;

namespace alnevan.galnelio.ui
{
    /// <summary>
    /// The views of an app, with the platform hooks and platform script shared by all of them.
    /// </summary>
    public class ViewCollection : AppResourceCollection<View>
    {
        public ViewCollection()
        {
            PlatformHooks = new List<PlatformHook>();
        }

        /// <summary>
        /// Deep copy: each view, hook and the script are copied, so the copy shares nothing that
        /// can change under it.
        /// </summary>
        public ViewCollection(ViewCollection viewCollection)
            : base(viewCollection)
        {
            foreach (View view in viewCollection)
            {
                Add(new View(view));
            }

            PlatformHooks = new List<PlatformHook>();
            if (viewCollection.PlatformHooks != null)
            {
                foreach (PlatformHook platformHook in viewCollection.PlatformHooks)
                {
                    PlatformHooks.Add(new PlatformHook(platformHook));
                }
            }

            if (viewCollection.PlatformScript != null)
            {
                PlatformScript = new ScriptSettings(viewCollection.PlatformScript);
            }
        }

        public List<PlatformHook> PlatformHooks { get; set; }

        public ScriptSettings PlatformScript { get; set; }
    }
}
