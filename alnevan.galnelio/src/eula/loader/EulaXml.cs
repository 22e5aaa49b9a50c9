/*
 * Groups the ten names used for EULA XML, such as Eulas, Body and CultureCode. They are static
 * fields, not const, so any code can reassign them at runtime, and the new value then applies to
 * every user.
 */
namespace alnevan.galnelio.eula.loader
{
    public class EulaXml
    {
        public static string Eulas = "Eulas";
        public static string Eula = "Eula";
        public static string Name = "Name";
        public static string Version = "Version";
        public static string Bodies = "Bodies";
        public static string Body = "Body";
        public static string CultureCode = "CultureCode";
        public static string EulaConfiguration = "EulaConfiguration";
        public static string RequiredEulas = "RequiredEulas";
        public static string RequiredEula = "RequiredEula";
    }
}
