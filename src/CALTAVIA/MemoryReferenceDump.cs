/*
 * Builds a reference graph of reachable managed objects for memory-leak analysis. Every GameObject
 * of the active scene is registered depth-first through its transforms, then the static fields of
 * the App assembly's types and of GenericTypeRoot.roots. A breadth-first queue is then drained,
 * and each object's collection entries, Unity components and properties, and fields are fed back
 * into it. Class instances are matched by reference, so the first path to an object owns its Node
 * and later paths only add non-owning links. Boxed structs get a fresh Node each time. TakeSample
 * runs the whole sample and ends by replacing strong references with weak ones.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System;

namespace CALTAVIA
{
    public class MemoryReferenceDump
    {
        // 跳过不分析引用的静态类型
        static readonly HashSet<Type> SkipStaticType = new HashSet<Type>() {
            typeof(TypeEx),
            typeof(MemoryReferenceDump),
            typeof(SizeCounter),
        };

        // 跳过不分析内部成员的类型
        static readonly HashSet<Type> SkipType = new HashSet<Type>() {
            typeof(Unique.GFXActionEditorGame),
        };

        // 不检查引用的数据类型
        static readonly HashSet<Type> ValueLeaf = new HashSet<Type>() { };

        // 不需要分析内部成员的类型
        static readonly HashSet<Type> ClassLeaf = new HashSet<Type>() {
            typeof(string),
            typeof(Mesh),
            typeof(Texture2D),
            typeof(Shader),
			typeof(Animator),
			typeof(System.Xml.Serialization.XmlSerializer),
        };

        // 属性类型或成员类型无分析意义时，直接排除
        static readonly HashSet<Type> InvalidPropertyOrFieldType = new HashSet<Type>() {
            typeof(Unique.Scripts.MaterialArray[]),
        };

        /// <summary>
        /// Maps each class instance found so far to its Node, compared by reference through
        /// ReferenceEqual, so an object reached by many paths is queued and walked once; struct
        /// boxes are never stored here.
        /// </summary>
        Dictionary<object, Node> visitedClassInstance;
        Node root;
        /// <summary>
        /// Breadth-first work list of objects whose members still have to be read; Enqueue adds to
        /// it and TakeSample drains it.
        /// </summary>
        Queue<Enqueued> needvisit;
        Assembly mainAssembly;

        public Node[] TakeSample()
        {
            // All sampling state is rebuilt on each call, so the graph of a previous call is
            // dropped and one instance can sample repeatedly.
            visitedClassInstance = new Dictionary<object, Node>(ReferenceEqual.Instance);
            root = new Node(Node.Mode.Logical, null, "[root]", null);
            needvisit = new Queue<Enqueued>();

            var sceneRoot = new Node(Node.Mode.Logical, null, "[Scene]", null);
            var staticRoot = new Node(Node.Mode.Logical, null, "[static]", null);
            // The logical roots own their subtrees, so a walk along owning links from root reaches
            // the whole graph.
            root.AddChild(new Child("scene", true, sceneRoot));
            root.AddChild(new Child("static", true, staticRoot));
            


            // Scene objects are registered before any static field is read, so a GameObject that a
            // static field also holds keeps its node in the hierarchy and the static field only
            // gets a non-owning link.
            foreach (var gameObject in SceneManager.GetActiveScene().GetRootGameObjects()){
                EnqueueSceneObject(sceneRoot, gameObject, gameObject.name);
            }

            mainAssembly = typeof(App).Assembly;
            foreach (var type in mainAssembly.GetTypes()){
                EnqueueStaticFields(staticRoot, type, type.GetFormattedName());
            }

            foreach (var type in GenericTypeRoot.roots){
                EnqueueStaticFields(staticRoot, type, type.GetFormattedName());
            }

            // Each dequeued object may enqueue newly found objects; the loop ends once nothing new
            // is reachable.
            while (needvisit.Count > 0){
                var reach = needvisit.Dequeue();
                EnqueueChildren(reach.node, reach.obj);
            }

            // Every value in visitedClassInstance is an Instance node of a class object, so the
            // result lists each distinct reachable class instance; struct and logical nodes stay
            // reachable only through root.
            var instances = visitedClassInstance.Values.Where(o => o.mode != Node.Mode.Logical).ToArray();
            foreach (var instance in instances){
                // The weak reference keeps the sample from holding objects alive, so weak.Target
                // later shows which ones were collected; visitedParent is only used by AddChild
                // and is dropped.
                instance.weak = new WeakReference(instance.classObj);
                instance.classObj = null;
                instance.visitedParent = null;
            }
            return instances;
        }

        public Node GetRoot()
        {
            return root;
        }

        /// <summary>
        /// Registers data, then recurses into its transform children under the node just created,
        /// so paths follow the hierarchy, e.g. "[Scene]" then "[Scene].Canvas" then
        /// "[Scene].Canvas.Button".
        /// </summary>
        void EnqueueSceneObject(Node parent, GameObject data, string name)
        {
            Enqueue(parent, data, name);
            // A non-null GameObject is a class instance and never a value leaf, so Enqueue has
            // recorded it here, either as a new node or as the one found earlier.
            var node = visitedClassInstance[data];

            int childCount = data.transform.childCount;
            for (int i = 0; i < childCount; ++i){
                var child = data.transform.GetChild(i).gameObject;
                EnqueueSceneObject(node, child, child.name);
            }
        }

        /// <summary>
        /// Adds a StaticClass node only when the type has at least one readable static field whose
        /// type may reach references, so types without one leave no trace; the node's path is the
        /// bare type name, not joined to the parent's.
        /// </summary>
        void EnqueueStaticFields(Node parent, Type type, string path)
        {
            if (!type.ContainsGenericParameters && !SkipStaticType.Contains(type) && !SkipType.Contains(type)){
                Node typeNode = null;
                foreach (var field in type.EnumerateDeclareStaticFields()){
                    if (CanRead(field) && !SkipType.Contains(field.FieldType) && !IsValueLeaf(field.FieldType)){
                        if (typeNode == null){
                            typeNode = new Node(Node.Mode.StaticClass, type, path, null);
                            parent.AddChild(new Child(type.GetFormattedName(), true, typeNode));
                        }
                        // GetValue(null) reads the static value; a null value keeps the type node
                        // but adds no child.
                        Enqueue(typeNode, field.GetValue(null), field.Name);
                    }
                }
            }
        }

        /// <summary>
        /// Links data under parent with the edge name: a class instance seen for the first time
        /// gets a new node, an owning link and a place in the queue, while a known instance only
        /// gets a non-owning link to its existing node. Structs that can reach references get a new
        /// node for every box, with no classObj. Null and reference-free values are dropped.
        /// </summary>
        void Enqueue(Node parent, System.Object data, string name)
        {
            if (data == null || IsValueLeaf(data.GetType()))
                return;

            var type = data.GetType();
            // A null parent leaves the name as the whole path.
            var path = parent != null ? JoinPath(parent.path, name) : name;

            if (type.IsClass){
                if (visitedClassInstance.ContainsKey(data)){
                    if (parent!= null)
                        parent.AddChild(new Child(name, false, visitedClassInstance[data]));
                    return;
                }

                var instanceNode = new Node(Node.Mode.Instance, type, path, data);
                if (parent != null)
                    parent.AddChild(new Child(name, true, instanceNode));
                needvisit.Enqueue(new Enqueued { obj = data, node = instanceNode });
                // Recorded at discovery rather than when dequeued, so an object referenced many
                // times before its turn is still queued once.
                visitedClassInstance[data] = instanceNode;
            }
            else if (type.IsValueType){
                var instanceNode = new Node(Node.Mode.Instance, type, path, null);
                if (parent != null)
                    parent.AddChild(new Child(name, true, instanceNode));
                needvisit.Enqueue(new Enqueued { obj = data, node = instanceNode });
            }
        }

        /// <summary>
        /// Names beginning with '[' (indices, keys, labels) are appended directly, others after a
        /// dot: ("a.list", "[3]") gives "a.list[3]" and ("a", "b") gives "a.b".
        /// </summary>
        public static string JoinPath(string path, string name)
        {
            if (!string.IsNullOrEmpty(name) && name[0] == '[')
                return path + name;
            return path + "." + name;
        }

        /// <summary>
        /// Shared by all instances since the answer depends only on the type; the two caches below
        /// are per instance.
        /// </summary>
        static readonly Dictionary<Type, bool> isValueLeaf = new Dictionary<Type, bool>();
        Dictionary<Type, bool> elemIsValueLeaf = new Dictionary<Type, bool>();
        Dictionary<Type, bool> keyIsValueLeaf = new Dictionary<Type, bool>();

        /// <summary>
        /// False for class types unless listed in ValueLeaf; true for primitives, pointers and
        /// enums. A struct is first stored as true, which stops recursion through its own fields,
        /// and turns false if any walked field is not a leaf. Since EnumerateVisitFields already
        /// drops leaf-typed fields, a struct stays a leaf exactly when that list is empty: int and
        /// float fields only gives true, a string field gives false.
        /// </summary>
        static bool IsValueLeaf(Type type)  // 外部对类型成员track决定因子
        {
            if (!isValueLeaf.ContainsKey(type)){
                isValueLeaf[type] = type.IsPrimitive || type.IsPointer || type.IsEnum || type.IsValueType || ValueLeaf.Contains(type);
                if (type.IsValueType)
                {
                    // 结构体没有装箱的话，也视为value leaf
                    foreach (var field in EnumerateVisitFields(type)){
                        if (!IsValueLeaf(field.FieldType)){
                            isValueLeaf[type] = false;
                            break;
                        }
                    }
                }
            }
            return isValueLeaf[type];
        }

        bool IsClassLeaf(Type type)
        {
            return ClassLeaf.Contains(type);
        }

        /// <summary>
        /// Rejects a field whose declared type is open generic or listed in
        /// InvalidPropertyOrFieldType; the runtime type of the value is not checked.
        /// </summary>
        static bool CanRead(FieldInfo field)
        {
            if (field.FieldType.ContainsGenericParameters 
                || InvalidPropertyOrFieldType.Contains(field.FieldType)) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// True for arrays, dictionaries and lists whose element type (for dictionaries the value
        /// type) holds no references, e.g. int[] or List&lt;float&gt;, so their entries need not be
        /// read one by one.
        /// </summary>
        bool ElemIsValueLeaf(Type type)
        {
            if (!elemIsValueLeaf.ContainsKey(type)){
                elemIsValueLeaf[type] = (type.IsArray && IsValueLeaf(type.GetElementType()))
                                            || (type.IsSubclassOfDictionary() && IsValueLeaf(type.GetDictionaryValueType()))
                                            || (type.IsSubclassOfList() && IsValueLeaf(type.GetListValueType()));
            }
            return elemIsValueLeaf[type];
        }

        /// <summary>
        /// Same test for dictionary keys; false for any type that is not a dictionary.
        /// </summary>
        bool KeyIsValueLeaf(Type type)
        {
            if (!keyIsValueLeaf.ContainsKey(type)){
                keyIsValueLeaf[type] = (type.IsSubclassOfDictionary() && IsValueLeaf(type.GetDictionaryKeyType()));
            }
            return keyIsValueLeaf[type];
        }

        /// <summary>
        /// Reads one dequeued object and hands each value found back to Enqueue under parent:
        /// collection entries first, then a Unity object's components and properties, then the
        /// fields of any object. Types in ClassLeaf, such as string and Mesh, end here.
        /// </summary>
        void EnqueueChildren(Node parent, object data)
        {
            var type = data.GetType();
            if (IsClassLeaf(type))
                return;


            // Dictionaries are tested before ICollection, which they also implement, so entries
            // are not read twice; when neither keys nor values can hold references the entries are
            // skipped.
            if (data is IDictionary){
                var dict = data as IDictionary;
                bool keyLeaf = KeyIsValueLeaf(type);
                bool elemLeaf = ElemIsValueLeaf(type);
                if (!keyLeaf || !elemLeaf){
                    // Each entry gives up to two children named from the key text: key 5 gives
                    // "[5]-key" for the key object and "[5]" for the value.
                    foreach (var key in  dict.Keys){
                        var keyname = GetKeyName(key);
                        if (!keyLeaf)
                            Enqueue(parent, key, "["+ keyname + "]-key");
                        if (!elemLeaf)   //key要单独enqueue
                            Enqueue(parent, dict[key], "["+ keyname + "]");
                    }
                }
            }
            else if (data is ICollection){
                // Elements are named by position, "[0]", "[1]" and so on.
                if (!ElemIsValueLeaf(type)){
                    int i = 0;
                    try {
                        i = 0;
                        foreach (var val in data as ICollection){
                            Enqueue(parent, val, "["+ i + "]");
                            i ++;
                        }
                    }
                    catch (System.InvalidOperationException e) {
                        // An InvalidOperationException from the enumerator, for example when
                        // another thread changes the collection, restarts the enumeration from
                        // index 0 up to ten times; after the tenth failure the incomplete read is
                        // reported through LogMan.Crash.
                        int loop = 10;
                        for (int tryCount = 0; tryCount < loop ; ++tryCount) {
                            try {
                                LogMan.Log("内存泄漏分析遇到多线程： {0}  {1}，重试第{2}次",parent.path, e.Message, tryCount+1);
                                i = 0;
                                foreach (var val in data as ICollection){
                                    Enqueue(parent, val, "["+ i + "]");
                                    i ++;
                                }
                                break;
                            }
                            catch (System.InvalidOperationException) {
                                if (tryCount == loop-1) { 
                                    LogMan.Crash("内存泄漏分析： 多线程导致本次分析的{0}数据读取不完整，经多次尝试放弃",parent.path);
                                }
                            }
                        }
                    }
                }
            }

            // Unity objects get edges beyond their fields: a GameObject's components, named by
            // component type, and the properties chosen by EnumerateVisitProperties.
            if (data is UnityEngine.Object){
                var obj = data as UnityEngine.Object;
                // 硬性物体组件
                var gameObject = data as GameObject;
                if (gameObject != null){
                    var components = gameObject.GetComponents<Component>();
                    foreach (var component in components)
                    {
                        // A null entry is skipped before component.GetType() would throw.
                        if (component == null)
                            continue;
                        Enqueue(parent, component, component.GetType().Name);
                    }
                }

                // Unity对象属性
                var properties = EnumerateVisitProperties(type);
                foreach (var property in properties) {
                    var name = property.Name;
                    try {
                        // A getter that throws leaves the marker string "[!read failed]" under the
                        // property's name instead of stopping the walk; as one literal string
                        // object, every marker after the first is a non-owning link to the same
                        // node.
                        Enqueue(parent, property.GetValue(obj, null), name);
                    }
                    catch  (System.Exception){
                        // 发现有些属性报访问非法值:Possible communication problem with the remote message loop
                        Enqueue(parent, "[!read failed]", name);
                    }
                }
            }

            // 成员
            foreach (var field in EnumerateVisitFields(data.GetType())){
                // Fields are read for every object, collections and Unity objects included, after
                // the entries above.
                Enqueue(parent, field.GetValue(data), field.Name);
            }
        }

        /// <summary>
        /// Per-type member lists are static, so the filtering runs once per type for all instances.
        /// </summary>
        static readonly Dictionary<Type, PropertyInfo[]> needReadProperty = new Dictionary<Type, PropertyInfo[]>();
        static readonly Dictionary<Type, FieldInfo[]> needReadField = new Dictionary<Type, FieldInfo[]>();
        /// <summary>
        /// Keeps the properties that CanRead(Type, PropertyInfo) accepts, whose type may hold
        /// references and is not in SkipType, and that are not indexers, which would need
        /// arguments.
        /// </summary>
        static PropertyInfo[] EnumerateVisitProperties(Type type)
        {
            if (!needReadProperty.ContainsKey(type)){
                needReadProperty[type] = type.EnumerateAllProperties().Where(
                    propertyInfo=>{
                        if (!CanRead(type, propertyInfo)) return false;
                        if (IsValueLeaf(propertyInfo.PropertyType)) return false;
                        if (SkipType.Contains(propertyInfo.PropertyType)) return false;
                        if (propertyInfo.GetIndexParameters().Length != 0 ) return false; //ignore []
                        return true;
                    }
                ).ToArray();
            }
            return needReadProperty[type];
        }

        /// <summary>
        /// Keeps the fields that CanRead(FieldInfo) accepts, whose type may reach references and is
        /// not in SkipType; IsValueLeaf also uses this list to judge structs.
        /// </summary>
        static FieldInfo[] EnumerateVisitFields(Type type)
        {
            if (!needReadField.ContainsKey(type)){
                needReadField[type] = type.EnumerateAllFields().Where(
                    fieldInfo => {
                        if (!CanRead(fieldInfo)) return false;
                        if (IsValueLeaf(fieldInfo.FieldType)) return false;
                        if (SkipType.Contains(fieldInfo.FieldType)) return false;
                        return true;
                    }
                ).ToArray();
            }
            return needReadField[type];
        }

        /// <summary>
        /// Besides unreadable properties, excludes by name Unity's Renderer.material/materials and
        /// MeshFilter.mesh, whose getters create an instance copy when read, so walking them would
        /// allocate objects during the sample.
        /// </summary>
        static bool CanRead(Type type, PropertyInfo propertyInfo)
        {
            if (!propertyInfo.CanRead) return false;
            if (InvalidPropertyOrFieldType.Contains(propertyInfo.GetType())) return false;
            if ((type == typeof(Renderer) || type.IsSubclassOf(typeof(Renderer))) && (propertyInfo.Name == "material" || propertyInfo.Name == "materials")) { 
                return false;
            }
            if ((type == typeof(MeshFilter) || type.IsSubclassOf(typeof(MeshFilter))) && propertyInfo.Name == "mesh") { 
                return false;
            }
            if (type == typeof(Unique.Scripts.MBModelComponentCache) && (propertyInfo.Name == "boneDic" || propertyInfo.Name == "CacheMaterials")) return false;
            return true;
        }

        /// <summary>
        /// Text placed inside the brackets of an entry name: "" for null, the formatted name for
        /// Type keys, ToString() otherwise.
        /// </summary>
        static string GetKeyName(object key)
        {
            if (key == null) return "";
            if (key is Type) return (key as Type).GetFormattedName();
            return key.ToString();
        }

        /// <summary>
        /// An edge of the graph: own is true only for the edge that created node and false for
        /// later references to it, so following owning edges alone visits each node once.
        /// </summary>
        public class Child
        {
            public readonly string name;
            public readonly bool own;
            public readonly Node node;
            public Child(string name, bool own, Node node)
            {
                this.name = name;
                this.own = own;
                this.node = node;
            }
        }

        /// <summary>
        /// A logical group, a type with static fields, or an object instance; parent lists each
        /// distinct node linking here, so GetRefPath can give every path that reaches it.
        /// </summary>
        public class Node {
            public enum Mode {
                Logical,
                StaticClass,
                Instance,
            }
            public Mode mode;
            public Type type;
            public string typeName;
            public string path;

            /// <summary>
            /// Strong reference used while sampling; TakeSample moves it into weak and clears it.
            /// </summary>
            public object classObj;
            public WeakReference weak;
            public List<Child> children;

            public List<Node> parent;
            /// <summary>
            /// Built once a second parent arrives, for duplicate checks; a single parent needs no
            /// set.
            /// </summary>
            public HashSet<Node> visitedParent;
            
            public Node() {}
            public Node(Mode mode, Type type, string path, object classObj) {
                this.mode = mode; 
                this.type = type; 
                this.path = path; 
                this.classObj = classObj;
            }

            public string GetFormattedTypeName()
            {
                if (type != null){
                    return type.GetFormattedName();
                }
                return "Not found:" + typeName;
            }

            /// <summary>
            /// Appends the edge and records this node as a parent of its target, keeping parent
            /// free of duplicates although the edge itself is appended again. E.g. A links X twice:
            /// the first call adds A, the second builds {A} from the one parent, finds A and leaves
            /// parent as [A].
            /// </summary>
            public void AddChild(Child child)
            {
                if (children == null){
                    children = new List<Child>();
                }
                children.Add(child);

                if (child.node != null){
                    if (child.node.parent == null){
                        child.node.parent = new List<Node>();
                    }

                    if (child.node.parent.Count == 1){
                        child.node.visitedParent = new HashSet<Node>{ child.node.parent[0] };
                    }

                    if (child.node.visitedParent == null || !child.node.visitedParent.Contains(this)){ 
                        //避免Child重复添加Parent
                        child.node.parent.Add(this);

                        if(child.node.visitedParent != null)
                            child.node.visitedParent.Add(this);
                    }
                }
            }

            /// <summary>
            /// Path of item as reached through this node, using that edge's name.
            /// </summary>
            public string GetChildPath(Node item)
            {
                return JoinPath(path, GetChild(item).name);
            }

            /// <summary>
            /// Returns the first edge to item and throws NullReferenceException naming both paths
            /// when item is not a child.
            /// </summary>
            public Child GetChild(Node item)
            {
                foreach (var child in children){
                    if (child.node == item)
                        return child;
                }
                throw new System.NullReferenceException(path + " dont have child: " + item.path);
            }

            /// <summary>
            /// One path per parent, or the node's own path when nothing links to it, as for root.
            /// </summary>
            public List<string> GetRefPath()
            {
                var list = new List<string>();
                if (parent == null){
                    list.Add(path);
                }
                else{
                    foreach (var p in parent){
                        list.Add(p.GetChildPath(this));
                    }
                }

                return list;
            }
        }

        /// <summary>
        /// Pairs a queued object with the node its members are attached to; for structs obj is the
        /// box, which the node itself does not keep.
        /// </summary>
        private class Enqueued
        {
            public object obj;
            public Node node;
        }

        /// <summary>
        /// x == y on object operands compares references, so overloaded equality such as string's
        /// or UnityEngine.Object's is bypassed and equal but distinct objects get separate nodes.
        /// </summary>
        public class ReferenceEqual : IEqualityComparer<object>
        {
            public bool Equals(object x, object y)
            {
                return x == y;
            }

            public int GetHashCode(object obj)
            {
                return obj.GetHashCode();
            }

            public static readonly ReferenceEqual Instance = new ReferenceEqual();
        }
    }
}
