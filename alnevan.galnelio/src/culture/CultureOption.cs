/*
 * Keeps a fixed static table of the cultures offered for selection, each with a code and a display
 * name, and points DefaultCulture at the English entry.
 */
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.culture
{
    public class CultureOption
    {
        public const string DefaultCultureCode = "en";

        public static CultureOption DefaultCulture;

        public static List<CultureOption> Cultures;

        static CultureOption()
        {
            // Built once in the static constructor, before any static member is used, so
            // DefaultCulture can be resolved from it right after.
            Cultures = new List<CultureOption>()
            {
                new CultureOption() { CultureCode=DefaultCultureCode, CultureName="English" },
                new CultureOption() { CultureCode="zh-CN", CultureName="简体中文" },
                new CultureOption() { CultureCode="de-DE", CultureName="Deutsch" },
                new CultureOption() { CultureCode="es", CultureName="Español" },
                new CultureOption() { CultureCode="fr", CultureName="Français" },
                new CultureOption() { CultureCode="ja", CultureName="日本語" },
                new CultureOption() { CultureCode="pl-PL", CultureName="Polski" },
                new CultureOption() { CultureCode="pt-BR", CultureName="Português (Brasil)" },
                new CultureOption() { CultureCode="ru-RU", CultureName="Pусский" }
            };

            // SingleOrDefault gives null if no entry has the code en and throws if more than one
            // does.
            DefaultCulture = Cultures.SingleOrDefault((o) => o.CultureCode == DefaultCultureCode);
        }

        public string CultureCode { get; set; }
        public string CultureName { get; set; }
    }
}
