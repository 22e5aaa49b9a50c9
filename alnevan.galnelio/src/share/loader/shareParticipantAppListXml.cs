/*
 * Const names for a share participant's app list: single and plural element, plus share and app
 * list fields.
 */
using System;

namespace alnevan.galnelio.share.loader {

    public static class ShareParticipantAppListXml {
        public const String ShareParticipantAppList = "ShareParticipantAppList";
        public const String ShareParticipantAppLists = "ShareParticipantAppLists";
        public const String Share = "Share";
        public const String AppList = "AppList";
    }
}
