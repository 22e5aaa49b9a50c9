/*
 * Copies every setting from one collection into another. The setting objects themselves are
 * shared, not copied, and a same-named entry already in the target is replaced.
 */
using alnevan.galnelio.loader;
using alnevan.galnelio.setting.loader;

namespace alnevan.galnelio.setting
{
    public static class SettingHelper
    {
        //---------------------------------------------------------------------
        public static void Merge(SettingCollection from, SettingCollection into)
        {
            foreach (var item in from)
            {
                // Add keys by Name, so on a name clash the entry from the source collection wins.
                into.Add(item);
            }
        }

    }
}
