/*
 * Finds and creates the loader for an entity type from its LoaderAttribute, caching the
 * entity-type-to-loader-type lookup across calls.
 */
namespace alnevan.galnelio.loader
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;

    public static class LoaderFactory
    {
        static readonly IDictionary<Type, Type> _loaders;

        static LoaderFactory()
        {
            _loaders = new ConcurrentDictionary<Type, Type>();
        }

        /// <summary>
        /// Only the loader type is cached; each call returns a new loader built with its public
        /// parameterless constructor.
        /// </summary>
        public static LoaderBase<T> ResolveLoader<T>() where T : class, new()
        {
            if (!_loaders.ContainsKey(typeof(T)))
            {
                ResolveLoaderAttribute<T>();
            }

            return (LoaderBase<T>)Activator.CreateInstance(_loaders[typeof(T)]);
        }

        public static void ResolveLoaderAttribute<T>()
        {
            // Checked twice, inside and outside the lock, so concurrent first calls add the
            // mapping only once, since Add throws on a second insert of the same key. Types
            // without the attribute throw and are not cached.
            if (!_loaders.ContainsKey(typeof(T)))
            {
                lock (_loaders)
                {
                    if (!_loaders.ContainsKey(typeof(T)))
                    {
                        var loaderType = LoaderHelper.GetLoaderType(typeof(T));
                        if (loaderType == null)
                        {
                            throw new LoaderException(string.Format("LoaderAttribute not defined on type {0}", typeof(T)));
                        }
                        _loaders.Add(typeof(T), loaderType);
                    }
                }
            }
        }

    }
}
