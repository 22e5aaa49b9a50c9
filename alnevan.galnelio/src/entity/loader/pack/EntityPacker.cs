/*
 * Turns an EntitySet into two byte arrays, a pack and a strings table, and back again. The first
 * byte of the pack records the format version, which the writer takes from the thread's
 * EntityPackOptionsScope. Unpack reads that byte to pick the matching reader, then hands the
 * reader the rest of the stream together with the same strings array.
 */
using System;
using System.IO;
using alnevan.galnelio.entity.loader.pack.version.one;
using alnevan.galnelio.entity.loader.pack.version.two;
using alnevan.galnelio.logging;
using alnevan.galnelio.threading;

namespace alnevan.galnelio.entity.loader.pack
{
	public class EntityPacker
	{
		public static void Pack(EntitySet entitySet, out byte[] pack, out byte[] strings)
		{
			IPackWriter packWriter = null;

			using (MemoryStream packOutput = new MemoryStream())
			{

				// Version One is used only when a scope is active on this thread and asks for it;
				// in every other case the pack is written as Two.
				if (ThreadContext<EntityPackOptionsScope>.Current != null && ThreadContext<EntityPackOptionsScope>.Current.Version == Version.One)
				{
					packWriter = new version.one.PackWriter();
					packOutput.WriteByte((byte)Version.One);
				}
				else
				{
					packWriter = new version.two.PackWriter();
					packOutput.WriteByte((byte)Version.Two);
				}

				packWriter.Pack(entitySet, packOutput, out strings);
				pack = packOutput.ToArray();

			}

		}

		public static EntitySet Unpack(byte[] pack, byte[] strings)
		{
			using (MemoryStream packInput = new MemoryStream(pack))
			{

				// Any value other than One or Two reaches the default case and throws
				// EntityPackException.
				Version version = (Version)(packInput.ReadByte());
				IPackReader packReader = null;

				switch (version)
				{
					case Version.One:
						packReader = new alnevan.galnelio.entity.loader.pack.version.one.PackReader();
						break;
					case Version.Two:
						packReader = new alnevan.galnelio.entity.loader.pack.version.two.PackReader();
						break;
					default:
						throw new EntityPackException("Unsupported pack version encountered.");
				}


				return packReader.Unpack(packInput, strings);
			}
		}

	}
}
