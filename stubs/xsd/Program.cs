// Stand-in for the .NET schema tool `xsd` (xsd <assembly> /o:<folder> /type:<type>), as
// GameConfigValidator export calls it: writes the XML schema of one type of an assembly to
// <folder>/schema.xsd with the framework's own XmlSchemaExporter. Nothing else of the tool.
using System;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;

public static class XsdTool
{
	public static int Main(string[] args)
	{
		string assembly = null, output = ".", typeName = null;
		foreach (var arg in args)
		{
			if (arg.StartsWith("/o:")) output = arg.Substring(3);
			else if (arg.StartsWith("/type:")) typeName = arg.Substring(6);
			else assembly = arg;
		}
		if (assembly == null || typeName == null)
		{
			Console.WriteLine("Usage: xsd <assembly> /o:<folder> /type:<type>");
			return 1;
		}
		var type = Assembly.LoadFrom(assembly).GetType(typeName, true);
		var schemas = new XmlSchemas();
		new XmlSchemaExporter(schemas).ExportTypeMapping(new XmlReflectionImporter().ImportTypeMapping(type));
		Directory.CreateDirectory(output);
		using (var writer = File.CreateText(Path.Combine(output, "schema.xsd")))
			schemas[0].Write(writer);
		return 0;
	}
}
