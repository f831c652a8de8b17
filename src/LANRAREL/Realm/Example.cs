/*
 * Defines a protocol message with one field of each kind the stream layer handles: scalars,
 * Octets, nested marshal data, lists, int-keyed maps, a deeply nested map and a protocol of any
 * type. MarshalField writes one field chosen by name and UnmarshalField reads it back. Each
 * returns true when it knows the name and false otherwise. No name or tag goes into the stream, so
 * both sides must visit the names in the same order. Every collection is written as a compact
 * uint32 count followed by its elements, and AppendTo renders all fields as brace-and-bracket
 * text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LANRAREL.IO;
using LANRAREL.Common;

namespace LANRAREL.Realm
{
	public class Example : Protocol
	{
		/// <summary>
		/// Declared with new because it hides a same-named constant on Protocol; the constructor
		/// passes this same value as its first base argument.
		/// </summary>
		public new const int PROTOCOL_TYPE = 10000000;
		public bool _bool = false; // bool (scalar type)
		public byte _byte = 0; // byte (scalar type)
		public short _short = 0; // short (scalar type)
		public int _int = 0; // int (scalar type)
		public long _long = 0; // long (scalar type)
		public string _string = ""; // string (scalar type)
		public Octets _octets = new Octets(); // Octets (scalar type)
		/// <summary>
		/// Starts null, unlike _marshal, which starts as a fresh instance; UnmarshalField replaces
		/// it with whatever unmarshal_MarshalData returns.
		/// </summary>
		public MarshalData _data = null; // requestbase (normal type)
		/// <summary>
		/// UnmarshalField passes this current instance into unmarshal and keeps the returned
		/// object, cast back to KeepAlive.
		/// </summary>
		public KeepAlive _marshal = new KeepAlive(); // keepalive (normal type)
		public List<bool> _listbool = new List<bool>(); // list<bool> (list)
		public List<byte> _listbyte = new List<byte>(); // list<byte> (list)
		public List<short> _listshort = new List<short>(); // list<short> (list)
		public List<int> _listint = new List<int>(); // list<int> (list)
		public List<long> _listlong = new List<long>(); // list<long> (list)
		public List<string> _liststring = new List<string>(); // liststring (list)
		public Dictionary<int, bool> _mapbool = new Dictionary<int, bool>(); // map<int, bool> (map)
		public Dictionary<int, int> _mapint = new Dictionary<int, int>(); // map<int, int> (map)
		public Dictionary<int, string> _mapstring = new Dictionary<int, string>(); // map<int, string> (map)
		public Dictionary<int, KeepAlive> _mapkeepalive = new Dictionary<int, KeepAlive>(); // map<int, keepalive> (map)
		/// <summary>
		/// Keys are dictionaries keyed by int lists, and values are lists of lists of int-to-string
		/// maps; List and Dictionary compare by reference, so two keys with equal contents are
		/// still separate entries.
		/// </summary>
		public Dictionary<Dictionary<List<int>, int>, List<List<Dictionary<int, string>>>> _complex = new Dictionary<Dictionary<List<int>, int>, List<List<Dictionary<int, string>>>>(); // complexmap (mixed)
		/// <summary>
		/// Typed only as Protocol; it is read with unmarshal_Protocol, which produces the instance
		/// itself instead of filling one that this class supplies.
		/// </summary>
		public Protocol _proto = null; // p2pprotocol (dynamic type)

		/// <summary>
		/// Passes 10000000, the PROTOCOL_TYPE value, and 12800 to Protocol; the first argument must
		/// stay in step with the constant.
		/// </summary>
		public Example()
			: base(10000000, 12800)
		{
		}

		/// <summary>
		/// Writes the field named by fieldName to __os__ and returns true, or writes nothing and
		/// returns false for a name this class does not own.
		/// </summary>
		protected override bool MarshalField(String fieldName, OctetsStream __os__)
		{
			switch (fieldName)
			{
			case "_bool": // bool (scalar type)
				__os__.marshal(_bool);
				return true;
			case "_byte": // byte (scalar type)
				__os__.marshal(_byte);
				return true;
			case "_short": // short (scalar type)
				__os__.marshal(_short);
				return true;
			case "_int": // int (scalar type)
				__os__.marshal(_int);
				return true;
			case "_long": // long (scalar type)
				__os__.marshal(_long);
				return true;
			case "_string": // string (scalar type)
				__os__.marshal(_string);
				return true;
			case "_octets": // Octets (scalar type)
				__os__.marshal(_octets);
				return true;
			case "_data": // requestbase (normal type)
				__os__.marshal(_data);
				return true;
			case "_marshal": // keepalive (normal type)
				// The cast selects the Protocol overload of marshal, matching the Protocol
				// overload of unmarshal that UnmarshalField uses for this field.
				__os__.marshal((Protocol)_marshal);
				return true;
			case "_listbool": // list<bool> (list)
				if (_listbool != null)
				{
					// Count first, so the reader knows how many bools follow; the bools themselves
					// follow in list order.
					__os__.compact_uint32((uint)_listbool.Count);
					for (int i = 0; i < _listbool.Count; ++i)
					{
						bool v = _listbool[i];
						__os__.marshal(v);
					}
				}
				else
				{
					// A null list is written exactly like an empty one, so after a round trip the
					// reader holds an empty list, not null.
					__os__.compact_uint32((uint)0);
				}
				return true;
			case "_listbyte": // list<byte> (list)
				if (_listbyte != null)
				{
					__os__.compact_uint32((uint)_listbyte.Count);
					for (int i = 0; i < _listbyte.Count; ++i)
					{
						byte v = _listbyte[i];
						__os__.marshal(v);
					}
				}
				else
				{
					__os__.compact_uint32((uint)0);
				}
				return true;
			case "_listshort": // list<short> (list)
				if (_listshort != null)
				{
					__os__.compact_uint32((uint)_listshort.Count);
					for (int i = 0; i < _listshort.Count; ++i)
					{
						short v = _listshort[i];
						__os__.marshal(v);
					}
				}
				else
				{
					__os__.compact_uint32((uint)0);
				}
				return true;
			case "_listint": // list<int> (list)
				if (_listint != null)
				{
					// Worked example: _listint holding [5, 7] puts compact 2, then int 5, then int
					// 7 into the stream.
					__os__.compact_uint32((uint)_listint.Count);
					for (int i = 0; i < _listint.Count; ++i)
					{
						int v = _listint[i];
						__os__.marshal(v);
					}
				}
				else
				{
					__os__.compact_uint32((uint)0);
				}
				return true;
			case "_listlong": // list<long> (list)
				if (_listlong != null)
				{
					__os__.compact_uint32((uint)_listlong.Count);
					for (int i = 0; i < _listlong.Count; ++i)
					{
						long v = _listlong[i];
						__os__.marshal(v);
					}
				}
				else
				{
					__os__.compact_uint32((uint)0);
				}
				return true;
			case "_liststring": // liststring (list)
				if (_liststring != null)
				{
					__os__.compact_uint32((uint)_liststring.Count);
					for (int i = 0; i < _liststring.Count; ++i)
					{
						string v = _liststring[i];
						__os__.marshal(v);
					}
				}
				else
				{
					__os__.compact_uint32((uint)0);
				}
				return true;
			case "_mapbool": // map<int, bool> (map)
				if (_mapbool != null)
				{
					__os__.compact_uint32((uint)_mapbool.Count);
					// Each pair is written key then value; Dictionary enumeration order is
					// unspecified, so pair order in the stream is whatever order the dictionary
					// yields.
					foreach (KeyValuePair<int, bool> p in _mapbool)
					{
						int k = p.Key;
						__os__.marshal(k);
						bool v = p.Value;
						__os__.marshal(v);
					}
				}
				else
				{
					__os__.compact_uint32((uint)0);
				}
				return true;
			case "_mapint": // map<int, int> (map)
				if (_mapint != null)
				{
					__os__.compact_uint32((uint)_mapint.Count);
					foreach (KeyValuePair<int, int> p in _mapint)
					{
						int k = p.Key;
						__os__.marshal(k);
						int v = p.Value;
						__os__.marshal(v);
					}
				}
				else
				{
					__os__.compact_uint32((uint)0);
				}
				return true;
			case "_mapstring": // map<int, string> (map)
				if (_mapstring != null)
				{
					__os__.compact_uint32((uint)_mapstring.Count);
					foreach (KeyValuePair<int, string> p in _mapstring)
					{
						int k = p.Key;
						__os__.marshal(k);
						string v = p.Value;
						__os__.marshal(v);
					}
				}
				else
				{
					__os__.compact_uint32((uint)0);
				}
				return true;
			case "_mapkeepalive": // map<int, keepalive> (map)
				if (_mapkeepalive != null)
				{
					__os__.compact_uint32((uint)_mapkeepalive.Count);
					foreach (KeyValuePair<int, KeepAlive> p in _mapkeepalive)
					{
						int k = p.Key;
						__os__.marshal(k);
						KeepAlive v = p.Value;
						// Same Protocol overload as _marshal, so each value is read back through
						// unmarshal with a Protocol argument.
						__os__.marshal((Protocol)v);
					}
				}
				else
				{
					__os__.compact_uint32((uint)0);
				}
				return true;
			// Worked example: one entry whose key maps [1,2] to 3 and whose value is [[{4:"a"}]]
			// writes, in order, counts 1, 1, 2, ints 1, 2, 3, then counts 1, 1, 1, int 4 and
			// string "a".
			case "_complex": // complexmap (mixed)
				if (_complex != null)
				{
					__os__.compact_uint32((uint)_complex.Count);
					foreach (KeyValuePair<Dictionary<List<int>, int>, List<List<Dictionary<int, string>>>> p in _complex)
					{
						Dictionary<List<int>, int> k = p.Key;
						// Each nesting level repeats the count-then-items pattern, and a null at
						// any level is written as count 0.
						if (k != null)
						{
							__os__.compact_uint32((uint)k.Count);
							foreach (KeyValuePair<List<int>, int> p2 in k)
							{
								List<int> k2 = p2.Key;
								if (k2 != null)
								{
									__os__.compact_uint32((uint)k2.Count);
									for (int i = 0; i < k2.Count; ++i)
									{
										int v2 = k2[i];
										__os__.marshal(v2);
									}
								}
								else
								{
									__os__.compact_uint32((uint)0);
								}
								// The int value of each inner pair follows the whole list that
								// serves as its key.
								int v21 = p2.Value;
								__os__.marshal(v21);
							}
						}
						else
						{
							__os__.compact_uint32((uint)0);
						}
						// After the complete key dictionary comes the value: outer list count,
						// then for each inner list its count, then for each map its count and its
						// int-string pairs.
						List<List<Dictionary<int, string>>> v = p.Value;
						if (v != null)
						{
							__os__.compact_uint32((uint)v.Count);
							for (int i = 0; i < v.Count; ++i)
							{
								List<Dictionary<int, string>> v2 = v[i];
								if (v2 != null)
								{
									__os__.compact_uint32((uint)v2.Count);
									for (int j = 0; j < v2.Count; ++j)
									{
										Dictionary<int, string> v22 = v2[j];
										if (v22 != null)
										{
											__os__.compact_uint32((uint)v22.Count);
											foreach (KeyValuePair<int, string> p3 in v22)
											{
												int k3 = p3.Key;
												__os__.marshal(k3);
												string v3 = p3.Value;
												__os__.marshal(v3);
											}
										}
										else
										{
											__os__.compact_uint32((uint)0);
										}
									}
								}
								else
								{
									__os__.compact_uint32((uint)0);
								}
							}
						}
						else
						{
							__os__.compact_uint32((uint)0);
						}
					}
				}
				else
				{
					__os__.compact_uint32((uint)0);
				}
				return true;
			case "_proto": // p2pprotocol (dynamic type)
				__os__.marshal(_proto);
				return true;
			}
			// Unknown name: nothing is written, and false tells the caller this class did not
			// handle the field.
			return false;
		}

		/// <summary>
		/// Reads the field named by fieldName from __os__ in the layout MarshalField writes,
		/// replaces the field's value, and returns false for unknown names without reading
		/// anything.
		/// </summary>
		protected override bool UnmarshalField(String fieldName, OctetsStream __os__)
		{
			switch (fieldName)
			{
			case "_bool": // bool (scalar type)
				_bool = __os__.unmarshal_bool();
				return true;
			case "_byte": // byte (scalar type)
				_byte = __os__.unmarshal_byte();
				return true;
			case "_short": // short (scalar type)
				_short = __os__.unmarshal_short();
				return true;
			case "_int": // int (scalar type)
				_int = __os__.unmarshal_int();
				return true;
			case "_long": // long (scalar type)
				_long = __os__.unmarshal_long();
				return true;
			case "_string": // string (scalar type)
				_string = __os__.unmarshal_String();
				return true;
			case "_octets": // Octets (scalar type)
				_octets = __os__.unmarshal_Octets();
				return true;
			case "_data": // requestbase (normal type)
				_data = __os__.unmarshal_MarshalData();
				return true;
			case "_marshal": // keepalive (normal type)
				// The current instance is passed in and the returned Protocol is cast back; if it
				// is not a KeepAlive, the cast throws InvalidCastException.
				_marshal = (KeepAlive) __os__.unmarshal((Protocol)_marshal);
				return true;
			case "_listbool": // list<bool> (list)
				{
					// A fresh list always replaces the old one, so earlier contents are dropped
					// even when size is 0.
					uint size = __os__.uncompact_uint32();
					_listbool = new List<bool>();
					for (uint i = 0; i < size; ++i)
					{
						bool v = false;
						v = __os__.unmarshal_bool();
						_listbool.Add(v);
					}
				}
				return true;
			case "_listbyte": // list<byte> (list)
				{
					uint size = __os__.uncompact_uint32();
					_listbyte = new List<byte>();
					for (uint i = 0; i < size; ++i)
					{
						byte v = 0;
						v = __os__.unmarshal_byte();
						_listbyte.Add(v);
					}
				}
				return true;
			case "_listshort": // list<short> (list)
				{
					uint size = __os__.uncompact_uint32();
					_listshort = new List<short>();
					for (uint i = 0; i < size; ++i)
					{
						short v = 0;
						v = __os__.unmarshal_short();
						_listshort.Add(v);
					}
				}
				return true;
			case "_listint": // list<int> (list)
				{
					uint size = __os__.uncompact_uint32();
					_listint = new List<int>();
					for (uint i = 0; i < size; ++i)
					{
						int v = 0;
						v = __os__.unmarshal_int();
						_listint.Add(v);
					}
				}
				return true;
			case "_listlong": // list<long> (list)
				{
					uint size = __os__.uncompact_uint32();
					_listlong = new List<long>();
					for (uint i = 0; i < size; ++i)
					{
						long v = 0;
						v = __os__.unmarshal_long();
						_listlong.Add(v);
					}
				}
				return true;
			case "_liststring": // liststring (list)
				{
					uint size = __os__.uncompact_uint32();
					_liststring = new List<string>();
					for (uint i = 0; i < size; ++i)
					{
						string v = "";
						v = __os__.unmarshal_String();
						_liststring.Add(v);
					}
				}
				return true;
			case "_mapbool": // map<int, bool> (map)
				{
					uint size = __os__.uncompact_uint32();
					_mapbool = new Dictionary<int, bool>();
					for (uint i = 0; i < size; ++i)
					{
						int k = 0;
						k = __os__.unmarshal_int();
						bool v = false;
						v = __os__.unmarshal_bool();
						// Add throws ArgumentException if the stream carries the same key twice.
						_mapbool.Add(k, v);
					}
				}
				return true;
			case "_mapint": // map<int, int> (map)
				{
					uint size = __os__.uncompact_uint32();
					_mapint = new Dictionary<int, int>();
					for (uint i = 0; i < size; ++i)
					{
						int k = 0;
						k = __os__.unmarshal_int();
						int v = 0;
						v = __os__.unmarshal_int();
						_mapint.Add(k, v);
					}
				}
				return true;
			case "_mapstring": // map<int, string> (map)
				{
					uint size = __os__.uncompact_uint32();
					_mapstring = new Dictionary<int, string>();
					for (uint i = 0; i < size; ++i)
					{
						int k = 0;
						k = __os__.unmarshal_int();
						string v = "";
						v = __os__.unmarshal_String();
						_mapstring.Add(k, v);
					}
				}
				return true;
			case "_mapkeepalive": // map<int, keepalive> (map)
				{
					uint size = __os__.uncompact_uint32();
					_mapkeepalive = new Dictionary<int, KeepAlive>();
					for (uint i = 0; i < size; ++i)
					{
						int k = 0;
						k = __os__.unmarshal_int();
						// Each entry gets a new KeepAlive that unmarshal fills; the returned
						// object is cast back and stored.
						KeepAlive v = new KeepAlive();
						v = (KeepAlive) __os__.unmarshal((Protocol)v);
						_mapkeepalive.Add(k, v);
					}
				}
				return true;
			case "_complex": // complexmap (mixed)
				{
					// Reads in exactly the order MarshalField wrote: for each entry, first the key
					// dictionary of int-list and int pairs, then the value list of lists of maps.
					uint size = __os__.uncompact_uint32();
					_complex = new Dictionary<Dictionary<List<int>, int>, List<List<Dictionary<int, string>>>>();
					for (uint i = 0; i < size; ++i)
					{
						Dictionary<List<int>, int> k = new Dictionary<List<int>, int>();
						uint size2 = __os__.uncompact_uint32();
						for (uint n = 0; n < size2; ++n)
						{
							List<int> k2 = new List<int>();
							uint size21 = __os__.uncompact_uint32();
							for (uint n22 = 0; n22 < size21; ++n22)
							{
								int v22 = 0;
								v22 = __os__.unmarshal_int();
								k2.Add(v22);
							}
							int v23 = 0;
							v23 = __os__.unmarshal_int();
							// k2 is always a new list, and List keys compare by reference, so this
							// Add cannot collide even when two keys hold the same ints.
							k.Add(k2, v23);
						}
						List<List<Dictionary<int, string>>> v = new List<List<Dictionary<int, string>>>();
						uint size3 = __os__.uncompact_uint32();
						for (uint m = 0; m < size3; ++m)
						{
							List<Dictionary<int, string>> v2 = new List<Dictionary<int, string>>();
							uint size22 = __os__.uncompact_uint32();
							for (uint n32 = 0; n32 < size22; ++n32)
							{
								Dictionary<int, string> v22 = new Dictionary<int, string>();
								uint size222 = __os__.uncompact_uint32();
								for (uint n222 = 0; n222 < size222; ++n222)
								{
									int k3 = 0;
									k3 = __os__.unmarshal_int();
									string v3 = "";
									v3 = __os__.unmarshal_String();
									// Duplicate int keys inside one inner map make this Add throw
									// ArgumentException.
									v22.Add(k3, v3);
								}
								v2.Add(v22);
							}
							v.Add(v2);
						}
						// k is a new dictionary compared by reference, so this Add never meets an
						// existing key.
						_complex.Add(k, v);
					}
				}
				return true;
			case "_proto": // p2pprotocol (dynamic type)
				// The field is simply replaced by the object unmarshal_Protocol builds.
				_proto = __os__.unmarshal_Protocol();
				return true;
			}
			return false;
		}

		/// <summary>
		/// Appends a text form of every field to sb and returns the same builder so calls can
		/// chain; numbers and bools go through Append, while strings, Octets and marshal data go
		/// through AppendEx.
		/// </summary>
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{Example:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			// Append with a bool writes True or False with a capital first letter.
			sb.Append(",_bool:").Append(_bool);
			sb.Append(",_byte:").Append(_byte);
			sb.Append(",_short:").Append(_short);
			sb.Append(",_int:").Append(_int);
			sb.Append(",_long:").Append(_long);
			sb.Append(",_string:").AppendEx(_string);
			sb.Append(",_octets:").AppendEx(_octets);
			sb.Append(",_data:").AppendEx(_data);
			// The cast to MarshalData selects the AppendEx overload for marshal data;
			// _mapkeepalive values and _proto use the same cast.
			sb.Append(",_marshal:").AppendEx((MarshalData)_marshal);
			sb.Append(",_listbool:");
			// Lists render as [a,b], maps as {k:v,...}, and a null collection as the word null;
			// for example _listint holding [5, 7] gives _listint:[5,7].
			if (_listbool != null)
			{
				sb.Append('[');
				for (int i = 0; i < _listbool.Count; ++i)
				{
					// A comma goes before every element except the first, so there is no trailing
					// comma.
					if (i != 0)
						sb.Append(',');
					sb.Append(_listbool[i]);
				}
				sb.Append("]");
			}
			else
			{
				sb.Append("null");
			}
			sb.Append(",_listbyte:");
			if (_listbyte != null)
			{
				sb.Append('[');
				for (int i = 0; i < _listbyte.Count; ++i)
				{
					if (i != 0)
						sb.Append(',');
					sb.Append(_listbyte[i]);
				}
				sb.Append("]");
			}
			else
			{
				sb.Append("null");
			}
			sb.Append(",_listshort:");
			if (_listshort != null)
			{
				sb.Append('[');
				for (int i = 0; i < _listshort.Count; ++i)
				{
					if (i != 0)
						sb.Append(',');
					sb.Append(_listshort[i]);
				}
				sb.Append("]");
			}
			else
			{
				sb.Append("null");
			}
			sb.Append(",_listint:");
			if (_listint != null)
			{
				sb.Append('[');
				for (int i = 0; i < _listint.Count; ++i)
				{
					if (i != 0)
						sb.Append(',');
					sb.Append(_listint[i]);
				}
				sb.Append("]");
			}
			else
			{
				sb.Append("null");
			}
			sb.Append(",_listlong:");
			if (_listlong != null)
			{
				sb.Append('[');
				for (int i = 0; i < _listlong.Count; ++i)
				{
					if (i != 0)
						sb.Append(',');
					sb.Append(_listlong[i]);
				}
				sb.Append("]");
			}
			else
			{
				sb.Append("null");
			}
			sb.Append(",_liststring:");
			if (_liststring != null)
			{
				sb.Append('[');
				for (int i = 0; i < _liststring.Count; ++i)
				{
					if (i != 0)
						sb.Append(',');
					sb.AppendEx(_liststring[i]);
				}
				sb.Append("]");
			}
			else
			{
				sb.Append("null");
			}
			sb.Append(",_mapbool:");
			if (_mapbool != null)
			{
				sb.Append('{');
				int cnt = 0;
				foreach (KeyValuePair<int, bool> p in _mapbool)
				{
					// Dictionary has no index to test, so cnt counts pairs and puts the comma
					// before every pair but the first.
					if (cnt++ != 0)
						sb.Append(',');
					sb.Append(p.Key);
					sb.Append(":");
					sb.Append(p.Value);
				}
				sb.Append("}");
			}
			else
			{
				sb.Append("null");
			}
			sb.Append(",_mapint:");
			if (_mapint != null)
			{
				sb.Append('{');
				int cnt = 0;
				foreach (KeyValuePair<int, int> p in _mapint)
				{
					if (cnt++ != 0)
						sb.Append(',');
					sb.Append(p.Key);
					sb.Append(":");
					sb.Append(p.Value);
				}
				sb.Append("}");
			}
			else
			{
				sb.Append("null");
			}
			sb.Append(",_mapstring:");
			if (_mapstring != null)
			{
				sb.Append('{');
				int cnt = 0;
				foreach (KeyValuePair<int, string> p in _mapstring)
				{
					if (cnt++ != 0)
						sb.Append(',');
					sb.Append(p.Key);
					sb.Append(":");
					sb.AppendEx(p.Value);
				}
				sb.Append("}");
			}
			else
			{
				sb.Append("null");
			}
			sb.Append(",_mapkeepalive:");
			if (_mapkeepalive != null)
			{
				sb.Append('{');
				int cnt = 0;
				foreach (KeyValuePair<int, KeepAlive> p in _mapkeepalive)
				{
					if (cnt++ != 0)
						sb.Append(',');
					sb.Append(p.Key);
					sb.Append(":");
					sb.AppendEx((MarshalData)p.Value);
				}
				sb.Append("}");
			}
			else
			{
				sb.Append("null");
			}
			sb.Append(",_complex:");
			if (_complex != null)
			{
				sb.Append('{');
				int cnt = 0;
				// Each entry renders as key:value; a key mapping [1,2] to 3 shows as {[1,2]:3},
				// and a value of one list holding one map shows as [[{4:...}]], with the string
				// written by AppendEx.
				foreach (KeyValuePair<Dictionary<List<int>, int>, List<List<Dictionary<int, string>>>> p in _complex)
				{
					if (cnt++ != 0)
						sb.Append(',');
					if (p.Key != null)
					{
						sb.Append('{');
						int cnt2 = 0;
						foreach (KeyValuePair<List<int>, int> p2 in p.Key)
						{
							if (cnt2++ != 0)
								sb.Append(',');
							if (p2.Key != null)
							{
								sb.Append('[');
								for (int i = 0; i < p2.Key.Count; ++i)
								{
									if (i != 0)
										sb.Append(',');
									sb.Append(p2.Key[i]);
								}
								sb.Append("]");
							}
							else
							{
								sb.Append("null");
							}
							sb.Append(":");
							sb.Append(p2.Value);
						}
						sb.Append("}");
					}
					else
					{
						sb.Append("null");
					}
					sb.Append(":");
					if (p.Value != null)
					{
						sb.Append('[');
						for (int i = 0; i < p.Value.Count; ++i)
						{
							if (i != 0)
								sb.Append(',');
							if (p.Value[i] != null)
							{
								sb.Append('[');
								for (int j = 0; j < p.Value[i].Count; ++j)
								{
									if (j != 0)
										sb.Append(',');
									if (p.Value[i][j] != null)
									{
										sb.Append('{');
										int cnt22 = 0;
										foreach (KeyValuePair<int, string> p22 in p.Value[i][j])
										{
											if (cnt22++ != 0)
												sb.Append(',');
											sb.Append(p22.Key);
											sb.Append(":");
											sb.AppendEx(p22.Value);
										}
										sb.Append("}");
									}
									else
									{
										sb.Append("null");
									}
								}
								sb.Append("]");
							}
							else
							{
								sb.Append("null");
							}
						}
						sb.Append("]");
					}
					else
					{
						sb.Append("null");
					}
				}
				sb.Append("}");
			}
			else
			{
				sb.Append("null");
			}
			sb.Append(",_proto:").AppendEx((MarshalData)_proto);
			// Closes both the field object and the outer Example wrapper opened at the start.
			sb.Append("}}");
			return sb;
		}
	}
}
