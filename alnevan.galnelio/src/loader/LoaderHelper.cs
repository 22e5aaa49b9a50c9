/*
 * Links objects to their loaders by reflection. CreateXmlString finds the loader type from the
 * value's LoaderAttribute, builds the loader with or without a session, and calls its CreateXml.
 * CreateFromXmlString goes the other way, but only for Entity and EntitySet roots, using the
 * entity loaders directly.
 */
namespace alnevan.galnelio.loader
{
    using System;
    using System.Reflection;
    using System.Xml.Linq;
    using entity;
    using entity.loader;
    using session;

    public class LoaderHelper
    {
        /// <summary>
        /// Returns null for a null value, a type without LoaderAttribute, or a loader type with no
        /// usable constructor.
        /// </summary>
        public static string CreateXmlString(SessionInstance sessionInstance, object parameterValue)
        {
            Type loaderType = getLoaderType(parameterValue);
            if (loaderType != null)
            {
                object loader = getLoader(sessionInstance, loaderType);

                if (loader != null)
                {
                    // Picks the one-argument CreateXml by the value's runtime type. For a
                    // LoaderBase<T> subclass this is CreateXml(T) when the attribute sits on T
                    // itself.
                    var createXmlMethod =
                        loader.GetType().GetMethod("CreateXml", new[] { parameterValue.GetType() });

                    var xml = createXmlMethod.Invoke(loader, new[] { parameterValue }) as XElement;

                    return xml.ToString();

                }
            }
            return null;
        }

        public static object CreateFromXmlString(SessionInstance sessionInstance, string xmlString)
        {
            var xml = XElement.Parse(xmlString);
            // Compares the full name, so a root in an XML namespace matches neither case and the
            // method returns null.
            switch (xml.Name.ToString())
            {
                case "Entity":
                    if (xml.Name.LocalName == "Entity")
                    {
                        var entityLoader = new EntityLoader(sessionInstance);
                        // A lone entity is wrapped in a new EntitySet, so both cases return the
                        // same kind of result.
                        return new EntitySet { Entities = { entityLoader.CreateFromXml(xml) } };
                    }
                    break;
                case "EntitySet":
                    if (xml.Name.LocalName == "EntitySet")
                    {
                        var entityLoader = new EntitySetLoader(sessionInstance);
                        return entityLoader.CreateFromXml(xml);
                    }
                    break;
            }

            return null;
        }

        public static bool IsLoaderType(object value)
        {
            return value != null && getLoaderType(value) != null;
        }

        public const string LoaderClass = "LoaderClass";

        public static Type GetLoaderType<T>()
        {
            return GetLoaderType(typeof(T));
        }

        public static Type GetLoaderType(Type type)
        {
            // inherit is false, so only attributes declared on the type itself count, and a
            // subclass of an attributed class gets null.
            var classAttributes = type.GetCustomAttributes(typeof(LoaderAttribute), false);
            if (classAttributes != null && classAttributes.Length > 0 && (classAttributes[0] as LoaderAttribute) != null)
            {
                return ((LoaderAttribute)classAttributes[0]).LoaderType;
            }

            return null;
        }

        private static Type getLoaderType(object parameterValue)
        {
            if (parameterValue == null)
            {
                return null;
            }

            return GetLoaderType(parameterValue.GetType());
        }

        private static object getLoader(SessionInstance sessionInstance, Type loaderType)
        {
            object loader = null;
            var constructor = loaderType.GetConstructor(new[] { typeof(SessionInstance) });
            // The session constructor is used only when both it and a session exist. Otherwise the
            // parameterless constructor is tried, and null comes back if neither applies.
            if (constructor != null && sessionInstance != null)
            {
                loader = constructor.Invoke(new object[] { sessionInstance});
            }
            else
            {
                var constructorParameterless = loaderType.GetConstructor(Type.EmptyTypes);
                if (constructorParameterless != null)
                {
                    loader = constructorParameterless.Invoke(new object[] { });
                }
            }
            return loader;
        }
    }
}
