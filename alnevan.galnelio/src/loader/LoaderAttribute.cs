/*
 * Names the loader type that LoaderHelper.GetLoaderType reads from an attributed class.
 */
namespace alnevan.galnelio.loader
{
    using System;

    public class LoaderAttribute : Attribute
    {
        public LoaderAttribute(Type loaderType)
    {
        this.LoaderType = loaderType;
    }

    public Type LoaderType { get; protected set; }
    }
}
