/*
 * Defines two public string constants whose values match their own names. The class holds no state
 * and no methods, so callers only read these names.
 */
using alnevan.galnelio.permission;
using alnevan.galnelio.permission.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.script;                    
using alnevan.galnelio.blockscript;
using alnevan.galnelio.script.loader;             

namespace alnevan.galnelio.ui.loader
{       
    public class VideoPreviewSettingsXml
    {
        public const string VideoPreviewSettings = "VideoPreviewSettings";
        public const string PreviewType = "PreviewType";
    }  
}
