/*
 * Estimates byte sizes for a MemoryReferenceDump graph. CalculateFixedSize walks owning Child
 * links depth-first and stores a NodeSize per node: its own estimated bytes plus what its owned
 * subtrees add. Own bytes come from Marshal.SizeOf for structs or from a simple layout model:
 * 4-byte references, 12-byte object header, fields aligned and padded to 4. Results are cached per
 * type, except for arrays and strings, whose size depends on length. An optional set of objects
 * marks instances whose own bytes are left out.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System;

namespace CALTAVIA
{
    //尝试获取每个类型的内存占用，这个类求的非精确值，只是一个大概的值
    public class SizeCounter
    {
        public const int ReferencerSize = 4;    // 引用大小
        public const int EnumSize = 4;
        public const int ObjectHeaderSize = 12; // 对象头
        public const int StringHeader = 8;      // 字符串头包括对象头
        /// <summary>
        /// 12 + 4 + 4 = 20 bytes, to which each array dimension adds ArrayHeaderDimSize, 8 bytes.
        /// </summary>
        public const int ArrayHeaderBaseSize = ObjectHeaderSize + 32 / 8 + 32 / 8;  //对象头+维度大小+同步
        public const int ArrayHeaderDimSize = sizeof(uint) * 2;
        public const int ClassPadding = 4;  // .net所有的类按照指针对齐

        /// <summary>
        /// Static and shared by all instances; arrays and strings are never stored since their size
        /// depends on length.
        /// </summary>
        static readonly Dictionary<Type, int> cachedSize = new Dictionary<Type, int>();
        /// <summary>
        /// The same dictionary is cleared and refilled by each CalculateFixedSize call, so a caller
        /// keeping the returned reference sees it change.
        /// </summary>
        readonly Dictionary<MemoryReferenceDump.Node, NodeSize> nodeSize = new Dictionary<MemoryReferenceDump.Node, NodeSize>();
        private HashSet<object> ignored;

        public class NodeSize
        {
            public bool ignored;            // 是否忽略，如果ignored=true，在计算时, node在引用链上才出现的ignored，则整个结点忽略，如果非引用链，当做独立对象计算。
            public int selfSize;            // 自己应该占用大小
            public int size;                // 最终计算大小
        }
        
        /// <summary>
        /// Sizes every node reachable from root through owning links; ignored, when given, holds
        /// object instances whose own bytes are dropped, and a null set ignores nothing.
        /// </summary>
        public Dictionary<MemoryReferenceDump.Node, NodeSize> CalculateFixedSize(MemoryReferenceDump.Node root, HashSet<object> ignored = null)
        {
            this.ignored = ignored;
            nodeSize.Clear();
            //DFS遍历整棵对象树
            CalculateFixedSize(root, false);
            return nodeSize;
        }

        /// <summary>
        /// Post-order, so nodeSize[child.node] is filled before it is read.
        /// </summary>
        void CalculateFixedSize(MemoryReferenceDump.Node node, bool parentIsIgnored)
        {
            bool isInstance = node.mode == MemoryReferenceDump.Node.Mode.Instance;
            bool isStatic = node.mode == MemoryReferenceDump.Node.Mode.StaticClass;

            var instance = isInstance && node.type.IsClass && node.weak != null ? node.weak.Target : null;
            // With a set, a class instance whose target is alive is ignored exactly when it is in
            // the set; structs, collected targets and logical nodes inherit the parent's flag, and
            // static class nodes are always ignored. A class child of an ignored parent is judged
            // on its own.
            bool ignored = this.ignored != null && ((isInstance && node.type.IsClass && instance != null) ? 
                                                        this.ignored.Contains(instance) : (parentIsIgnored || isStatic));

            // 计算孩子们引用的大小
            int refSize = 0;
            if (node.children != null){
                foreach (var child in node.children){
                    // Non-owning edges are skipped, so a shared object is counted once, under the
                    // parent that first reached it.
                    if (child.own){
                        CalculateFixedSize(child.node, ignored);
                        var res = nodeSize[child.node];
                        if (child.node.type == null || child.node.type.IsClass){       // typeno为null标记是weakreference的目标不存在，这种认为是class
                            refSize += res.size;
                        }
                        else if (child.node.type.IsValueType){
                            // A struct's bytes already sit in the parent's layout, so usually only
                            // what it owns is added: child size 48 with selfSize 8 adds 40. An
                            // ignored parent passes its flag on, so the child's size already lacks
                            // selfSize; a static class node has no self size to hold the bytes;
                            // both add the full size.
                            if (ignored || node.mode == MemoryReferenceDump.Node.Mode.StaticClass)
                                refSize += res.size;
                            else
                            {
                                refSize += res.size - res.selfSize; //valuetype没有自己独立分配内存
                            }
                        }
                        else{
                            throw new NotImplementedException(child.node.type.Name);
                        }
                    }
                }
            }

            // 计算自己占用
            var selfSize = new NodeSize();
            selfSize.ignored = ignored;

            // Own bytes exist only for instance nodes: structs always, class instances while the
            // weak target is alive; a collected target counts 0.
            if (isInstance && (!node.type.IsClass || instance != null)){     // treat unity.onject null as struct
                selfSize.selfSize = GetSelfSize(node.type, instance);
            }
            else selfSize.selfSize = 0;
                
            selfSize.size = (ignored ? 0 : selfSize.selfSize) + refSize;

            nodeSize[node] = selfSize;
        }

        /// <summary>
        /// Arrays: element count times slot size plus headers, e.g. int[10] is 10*4 + 20 + 8 = 68.
        /// Strings: 8 plus 2 per char, so "abc" is 14. Other types are sized once and cached, so
        /// all instances of a class share the first result.
        /// </summary>
        static int GetSelfSize(Type type, object obj)
        {
            if (cachedSize.ContainsKey(type))
                return cachedSize[type];
            
            if (type.IsArray){
                var array = obj as Array;
                int total = 1;
                for (int i = 0; i < array.Rank; ++i) total *= array.GetLength(i);
                return total * GetSizeInContainer(type.GetElementType()) + ArrayHeaderBaseSize + ArrayHeaderDimSize*array.Rank; //base+rank大小
            }
            else if (type == typeof(string)) {
                var str = obj as string;
                return StringHeader + str.Length * sizeof(char);
            }
            else{
                // https://stackoverflow.com/questions/5485370/is-there-a-way-to-get-the-actual-memory-size-of-a-class-using-the-sizeof-operato
                // 只能求各类的理论大小，不能精调到每个实例，否则会有“非法内存指令”的Crash,然后IL2CPP崩溃
                cachedSize[type] = CalculateFixedSize(type, obj);
                return cachedSize[type];
            }
        }

        /// <summary>
        /// Structs use Marshal.SizeOf and fall back to the field layout when it throws
        /// ArgumentException; classes add ObjectHeaderSize to their layout, and obj only serves to
        /// reject a missing instance.
        /// </summary>
        static int CalculateFixedSize(Type type, object obj)
        {
            if (type.IsValueType){      // struct and enum and primitive
                try {
                    return Marshal.SizeOf(type);
                }
                catch (ArgumentException){      // not blittable
                    return CalculateSizeByLayout(type);
                }
            }
            else if (type.IsPointer){
                return 4;
            }
            else if (type.IsClass){
                if (obj == null)
                    throw new NullReferenceException();
                return ObjectHeaderSize + CalculateSizeByLayout(type);
            }
            else{
                throw new NotImplementedException(type.Name);
            }
        }

        /// <summary>
        /// Lays fields out in the order EnumerateAllFields yields them, aligning each to
        /// GetPadding, then rounds to 4: byte, int and a reference end at 1, 8 and 12, giving 12,
        /// or 24 for a class with its header.
        /// </summary>
        static int CalculateSizeByLayout(Type type)
        {
            int sz = 0;
            foreach (var field in type.EnumerateAllFields()){
                int fieldSize = GetSizeInContainer(field.FieldType);
                int padding = GetPadding(field.FieldType);
                if (padding != 0) 
                    sz = PaddingTo(sz, padding);
                sz += fieldSize;
            }
            return PaddingTo(sz, ClassPadding);
        }

        /// <summary>
        /// 4 for enums and references, the primitive's own size (8 for double), and 0, meaning no
        /// alignment, for structs and anything else.
        /// </summary>
        static int GetPadding(Type type)
        {
            if (type.IsEnum)
                return EnumSize;
            else if (type.IsPrimitive)
                return Marshal.SizeOf(type);
            else if (type.IsClass)
                return ClassPadding;
            return 0;
        }

        /// <summary>
        /// Rounds up to a multiple of padding: 5 with 4 gives 8, while 8 stays 8.
        /// </summary>
        static int PaddingTo(int sz, int padding)
        {
            if (sz % padding != 0){
                sz -= sz % padding;
                sz += padding;
            }
            return sz;
        }

        /// <summary>
        /// Bytes a value takes inside an array or a field: 4 for enums, the full self size for
        /// structs, 4 for a reference to a class; anything else adds 0.
        /// </summary>
        static int GetSizeInContainer(Type type)
        {
            if (type.IsEnum)       // 当作枚举数值本身
                return EnumSize;
            else if (type.IsValueType)  // 用valutype作container public struct MB ：MaterialArray[] 
                return GetSelfSize(type, null);
            else if (type.IsClass)   // 容器中存了地址，非该类反射取到的大小。
                return ReferencerSize;
            return 0;
        }
    }
}
