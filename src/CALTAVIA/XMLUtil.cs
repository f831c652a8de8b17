using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace CALTAVIA
{
	/// <summary>
	/// Reads and writes config data as XML whose root element is named after the table.
	/// A file that can't be parsed is logged with its path and read as null.
	/// </summary>
	public static class XMLUtil
	{
		/// <summary>
		/// No xsi/xsd namespace declarations in written files.
		/// </summary>
		public static readonly XmlSerializerNamespaces DefaultNamespace = CreateDefaultNamespace();

		private static readonly Dictionary<string, XmlSerializer> serializers = new Dictionary<string, XmlSerializer>();

		private static XmlSerializerNamespaces CreateDefaultNamespace()
		{
			var ns = new XmlSerializerNamespaces();
			ns.Add("", "");
			return ns;
		}

		/// <summary>
		/// One serializer per type and root, shared by the reader threads.
		/// </summary>
		private static XmlSerializer GetSerializer(Type type, string root)
		{
			var key = type.AssemblyQualifiedName + "|" + root;
			lock (serializers)
			{
				XmlSerializer serializer;
				if (!serializers.TryGetValue(key, out serializer))
				{
					serializer = new XmlSerializer(type, new XmlRootAttribute(root));
					serializers.Add(key, serializer);
				}
				return serializer;
			}
		}

		public static object Read(string path, Type type, string root, bool useMultiThread = false)
		{
			try
			{
				using (var stream = FileUtils.OpenRead(path))
				{
					return GetSerializer(type, root).Deserialize(stream);
				}
			}
			catch (Exception e)
			{
				LogMan.Error("XML {0} as {1} read failed: {2}", path, type, e.InnerException != null ? e.InnerException.Message : e.Message);
				return null;
			}
		}

		public static object ReadFromBinary(byte[] data, Type type, string root)
		{
			try
			{
				using (var stream = new MemoryStream(data))
				{
					return GetSerializer(type, root).Deserialize(stream);
				}
			}
			catch (Exception e)
			{
				LogMan.Error("XML {0} as {1} read failed: {2}", root, type, e.InnerException != null ? e.InnerException.Message : e.Message);
				return null;
			}
		}

		public static void Write(string path, object data, Type type, string root)
		{
			FileUtils.CreateParentDirectoryIfNeed(path);
			var settings = new XmlWriterSettings { Indent = true, IndentChars = "\t" };
			using (var writer = XmlWriter.Create(path, settings))
			{
				GetSerializer(type, root).Serialize(writer, data, DefaultNamespace);
			}
		}
	}
}
