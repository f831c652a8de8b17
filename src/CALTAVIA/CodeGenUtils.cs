/*
 * Wraps binary files of generated data and ties each to the generator through a per-type hash
 * header, and provides the base class that assigns type ids and dispatches code generation. A
 * writer stores the hash from GeneratorHash first. A reader must call ReadHead before reading the
 * payload; on a mismatch it closes the file and throws. Register and RegisterStatic share one set
 * of types, so a type gets one id however it is first registered.
 */
using System;
using System.IO;
using System.Collections.Generic;
using CALTAVIA.Generated;

namespace CALTAVIA
{
	public class CodeGenFileReader : IDisposable
	{
		private BinaryReader stream;

		public CodeGenFileReader(string file)
		{
			if (file == null)
				throw new NullReferenceException("file");

			stream = new BinaryReader(FileUtils.OpenRead(file));
		}

		public void ReadHead(Type type)
		{
			// The expected hash comes from GeneratorVersion.typeMd5; once the reader is disposed
			// the check is skipped without error.
			string hash = CodeGenTools.GeneratorHash(type, GeneratorVersion.typeMd5);
			if (stream != null)
			{
				string file_Hash = stream.ReadString();
				if (file_Hash != hash)
				{
					Dispose();
					throw new FFException(FFResult.BadConfigSerializorMD5, hash, file_Hash);
				}
			}
		}

		public BinaryReader Stream { get { return stream; } }

		public void Dispose()
		{
			if(stream != null)
			{
				stream.Close();
				stream = null;
			}
		}
	}

	public class CodeGenFileWriter : IDisposable
	{
		private BinaryWriter stream;
		
		public CodeGenFileWriter(string file)
		{
			if (file == null)
				throw new NullReferenceException("file");

			stream = new BinaryWriter(File.Open(file, FileMode.Create));
		}

		public void WriteHead(Type type, Dictionary<Type, string> typeMd5 = null)
		{
			if(stream != null)
			{
				// A null table falls back to GeneratorVersion.typeMd5, the same table ReadHead
				// checks against.
				stream.Write(CodeGenTools.GeneratorHash(type, typeMd5 ?? GeneratorVersion.typeMd5));
			}
		}

		public BinaryWriter Stream { get { return stream; } }

		public void Dispose()
		{
			if(stream != null)
			{
				stream.Close();
				stream = null;
			}
		}
	}
	
	
	public class CodeGenTools
	{
		public static string GeneratorHash(Type type, Dictionary<Type, string> typeMd5)
		{
			// A type missing from the table throws rather than yielding an empty hash.
			if (typeMd5.ContainsKey(type))
				return typeMd5[type];
			else
				throw new Exception(string.Format("type {0} not found in code gen", type));
		}
	}
	
	public abstract class CodeGenerator
	{
		public abstract void ExportGeneratedFiles(string folder);

		protected readonly HashSet<Type> registeredTypes = new HashSet<Type>();
		protected abstract void GenCode (Type type, int id, GeneratorBase gen);

		protected readonly List<Code> generatedFiles = new List<Code>();

		public class Code
		{
			public Type type;
			public int typeid;
			public bool isPolymorphStub;
			public Type[] refTypes;

			public string typeName;
			public string typeString;

			public bool hasSerializer;
			public string serializerTypeName;

			public string file;
			public string code;
			public byte[] codeMD5;
		}

		public virtual void Register(Type type)
		{
			if (type == null)
				throw new ArgumentNullException("type");
			
			if (registeredTypes.Contains(type))
				return;
			
			registeredTypes.Add(type);
			// The id is the set size after insertion, so the first registered type gets 1 and ids
			// follow registration order.
			int typeid = registeredTypes.Count;
			
			// A polymorphic, non-abstract type gets two GenCode calls with the same id, one per
			// generator, while an abstract, non-polymorphic type gets none.
			if(Generators.IsPolymorph(type))
			{
				GenCode(type, typeid, Generators.GetPolymorphGenerator(type));
			}

			if(!type.IsAbstract)
			{
				GenCode(type, typeid, Generators.GetPreciseGenerator(type));
			}
		}

		public void RegisterStatic(Type type)
		{
			if (type == null)
				throw new ArgumentNullException("type");
			
			if (registeredTypes.Contains(type))
				return;
			
			registeredTypes.Add(type);
			int typeid = registeredTypes.Count;

			GenCode(type, typeid, Generators.GetStaticFieldGenerator());
		}
	}
}
