/*
 * Base for messages that each describe one source of attribute bonuses for a target. Through
 * FillCurrentAttributes, each message adds that source's current values into a shared map keyed by
 * attribute type. Subclasses get instances through ReUse<T> and send them back with Recycle into a
 * per-type static pool, and StripOffReferences drops held data first. The protected helpers feed
 * config entries into the map: array, set, set-id and pack overloads all end in the single-entry
 * AddAttribute, which sums into any existing value, while SetAttribute overwrites. Bridge packs
 * Target, Source and Extra into one key value.
 */
using System;
using System.Text;
using System.Collections.Generic;

namespace CALTAVIA
{
    public abstract class AttributeMessage
    {
        /// <summary>
        /// One recycle queue per concrete message type. It is keyed by GetType() on recycle and by
        /// typeof(T) on reuse, so a pooled instance only comes back out as its own type.
        /// </summary>
        private static readonly Dictionary<Type, Queue<AttributeMessage>> Wasted = new Dictionary<Type, Queue<AttributeMessage>>();

        /// <summary>
        /// Implementations add this source's current bonuses into map, summing with values that
        /// other messages already put there rather than replacing the map.
        /// </summary>
        public abstract void FillCurrentAttributes(IDictionary<AttributeType, double> map);

        protected AttributeMessage(AttributeTarget target, int source)
        {
            Target = target;
            Source = source;
        }
        public AttributeTarget Target
        {
            get; protected set;
        }
        public int Source
        {
            get; protected set;
        }
        /// <summary>
        /// Zero unless a subclass overrides it to tell apart several messages that share the same
        /// Target and Source.
        /// </summary>
        public virtual long Extra
        {
            get { return 0; }
        }
        /// <summary>
        /// Built fresh on each read from the three properties, so it reflects the message's state
        /// at that moment.
        /// </summary>
        public AttributeBridge Bridge
        {
            get { return new AttributeBridge() { Target = Target, Source = Source, Extra = Extra }; }
        }
        public void Recycle()
        {
            Recycle(this);
        }
        /// <summary>
        /// Returns null when the type has no queue yet or its queue is empty. The subclass New
        /// methods then allocate; otherwise they overwrite the reused instance's fields.
        /// </summary>
        protected static T ReUse<T>() where T : AttributeMessage
        {
            Queue<AttributeMessage> queue = null;
            T message = default(T);
            var type = typeof(T);
            if (!(Wasted.TryGetValue(type, out queue)))
                return message;
            if (queue.Count <= 0)
                return message;
            message = queue.Dequeue() as T;
            return message;
        }
        protected static void Recycle(AttributeMessage message)
        {
            if (message == null)
                return;
            // References are dropped before queuing so a pooled message does not keep its hero or
            // other data alive.
            message.StripOffReferences();
            Queue<AttributeMessage> queue = null;
            var type = message.GetType();
            if (!Wasted.TryGetValue(type, out queue))
            {
                queue = new Queue<AttributeMessage>();
                Wasted[type] = queue;
            }
            queue.Enqueue(message);
        }
        protected virtual void StripOffReferences() { }
        /// <summary>
        /// Sums into any existing entry. With the map holding 5 for a type, adding 3 stores 8; with
        /// no entry, 3 is stored.
        /// </summary>
        protected void AddAttribute(IDictionary<AttributeType, double> map, AttributeType type, double value)
        {
            double sum;
            if (map.TryGetValue(type, out sum))
            {
                value += sum;
            }
            map[type] = value;
        }
        protected void AddAttribute(IDictionary<AttributeType, double> map, AttributeType type, double value, int factor)
        {
            AddAttribute(map, type, value * factor);
        }
        /// <summary>
        /// Factor and scaler multiply the value before summing: value 2, factor 3 and scaler 0.5
        /// add 3.
        /// </summary>
        protected void AddAttribute(IDictionary<AttributeType, double> map, AttributeType type, double value, int factor, double scaler)
        {
            AddAttribute(map, type, value * factor * scaler);
        }
        /// <summary>
        /// Overwrites whatever earlier messages summed for this type.
        /// </summary>
        protected void SetAttribute(IDictionary<AttributeType, double> map, AttributeType type, double value)
        {
            map[type] = value;
        }



        //base
        protected void AddAttribute(IDictionary<AttributeType, double> map, ConfAttribute attribute){
            AddAttribute(map, attribute.attribute_type, attribute.value);
        }
        protected void AddAttribute(IDictionary<AttributeType, double> map, ConfAttribute attribute, int factor){
            AddAttribute(map, attribute.attribute_type, attribute.value, factor);
        }
        protected void AddAttribute(IDictionary<AttributeType, double> map, ConfAttribute attribute, int factor, double scaler){
            AddAttribute(map, attribute.attribute_type, attribute.value, factor, scaler);
        }
        protected void SetAttribute(IDictionary<AttributeType, double> map, ConfAttribute attribute){
            SetAttribute(map, attribute.attribute_type, attribute.value);
        }
        //--
        protected void AddAttributes(IDictionary<AttributeType, double> map, ConfAttribute[] attributes)
        {
            var conf = (ConfAttribute)null;
            // A null array counts as empty and null entries are skipped, so neither case throws.
            var len = attributes == null ? 0 : attributes.Length;
            for (var i = 0; i < len; ++i)
            {
                conf = attributes[i];
                if (conf == null) continue;
                AddAttribute(map, conf);
            }
        }
        protected void AddAttributes(IDictionary<AttributeType, double> map, ConfAttribute[] attributes, int factor)
        {
            var conf = (ConfAttribute)null;
            var len = attributes == null ? 0 : attributes.Length;
            for (var i = 0; i < len; ++i)
            {
                conf = attributes[i];
                if (conf == null) continue;
                AddAttribute(map, conf, factor);
            }
        }
        protected void AddAttributes(IDictionary<AttributeType, double> map, ConfAttribute[] attributes, int factor, double scaler)
        {
            var conf = (ConfAttribute)null;
            var len = attributes == null ? 0 : attributes.Length;
            for (var i = 0; i < len; ++i)
            {
                conf = attributes[i];
                if (conf == null) continue;
                AddAttribute(map, conf, factor, scaler);
            }
        }
        protected void SetAttributes(IDictionary<AttributeType, double> map, ConfAttribute[] attributes)
        {
            var conf = (ConfAttribute)null;
            var len = attributes == null ? 0 : attributes.Length;
            for (var i = 0; i < len; ++i)
            {
                conf = attributes[i];
                if (conf == null) continue;
                SetAttribute(map, conf);
            }
        }




        //attributeset
        protected void AddAttributes(IDictionary<AttributeType, double> map, ConfAttributeSet attributeSet, int factor)
        {
            // A null set adds nothing. Otherwise the set's attribute array is added with the
            // factor applied to each entry.
            if (attributeSet == null) return;
            AddAttributes(map, attributeSet.attributes, factor);
        }
        protected void AddAttributes(IDictionary<AttributeType, double> map, ConfAttributeSet attributeSet, int factor, double scaler)
        {
            if (attributeSet == null) return;
            AddAttributes(map, attributeSet.attributes, factor, scaler);
        }
        //--
        protected void AddAttributes(IDictionary<AttributeType, double> map, int attributeSetId, int factor)
        {
            // Resolves the set by id through Config.Get and hands the result to the set overload,
            // which ignores a null result.
            var conf = Config.Get<ConfAttributeSet>(attributeSetId, true);
            AddAttributes(map, conf, factor);
        }
        protected void AddAttributes(IDictionary<AttributeType, double> map, int attributeSetId, int factor, double scaler)
        {
            var conf = Config.Get<ConfAttributeSet>(attributeSetId, true);
            AddAttributes(map, conf, factor, scaler);
        }



        //attributeset pack
        protected void AddAttributes(IDictionary<AttributeType, double> map, ConfCommonAttrSetPack attributeSetPack)
        {
            if (attributeSetPack == null) return;
            // The pack's count becomes the factor: a set holding value 10 in a pack of count 2
            // adds 20.
            AddAttributes(map, attributeSetPack.attrset_id, (int)attributeSetPack.attrset_count);
        }
        protected void AddAttributes(IDictionary<AttributeType, double> map, ConfCommonAttrSetPack attributeSetPack, double scaler)
        {
            if (attributeSetPack == null) return;
            AddAttributes(map, attributeSetPack.attrset_id, (int)attributeSetPack.attrset_count, scaler);
        }

        //--
        protected void AddAttributes(IDictionary<AttributeType, double> map, ConfCommonAttrSetPack[] attributeSetPacks)
        {
            var conf = (ConfCommonAttrSetPack)null;
            var len = attributeSetPacks == null ? 0 : attributeSetPacks.Length;
            for (var i = 0; i < len; ++i)
            {
                conf = attributeSetPacks[i];
                if (conf == null) continue;
                AddAttributes(map, conf);
            }
        }
        protected void AddAttributes(IDictionary<AttributeType, double> map, ConfCommonAttrSetPack[] attributeSetPacks, double scaler)
        {
            var conf = (ConfCommonAttrSetPack)null;
            var len = attributeSetPacks == null ? 0 : attributeSetPacks.Length;
            for (var i = 0; i < len; ++i)
            {
                conf = attributeSetPacks[i];
                if (conf == null) continue;
                AddAttributes(map, conf, scaler);
            }
        }
        protected void AddAttributes(IDictionary<AttributeType, double> map, IList<ConfCommonAttrSetPack> attributeSetPacks)
        {
            // Unlike the array form, list entries are not checked here. A null entry is passed on
            // and dropped by the single-pack overload.
            if (attributeSetPacks == null)
                return;
            var len = attributeSetPacks.Count;
            for (var i = 0; i < len; ++i)
            {
                AddAttributes(map, attributeSetPacks[i]);
            }
        }


        /// <summary>
        /// Writes every map entry as one "key = value" line into a single info log.
        /// </summary>
        protected void Vomit(IDictionary<AttributeType, double> map)
        {
            var sb = new StringBuilder();
            foreach (var kv in map)
            {
                sb.Append(kv.Key).Append(" = ").Append(kv.Value).AppendLine();
            }
            LogMan.Info(sb.ToString());
        }
    }
}
