using System;
using System.Collections.Generic;

namespace Unique
{
    /// <summary>
    /// Builds products from descriptors: each descriptor type is registered with the product class
    /// it makes and the method that applies the descriptor to a new product.
    /// </summary>
    public class Factory<TProduct, TDescriptor> where TProduct : class where TDescriptor : class
    {
        private readonly Dictionary<Type, Func<TDescriptor, TProduct>> _methods = new Dictionary<Type, Func<TDescriptor, TProduct>>();

        public void AddFactoryMethod<TConcrete, TConcreteDescriptor>(Action<TProduct, TDescriptor> apply)
            where TConcrete : TProduct where TConcreteDescriptor : TDescriptor
        {
            _methods[typeof(TConcreteDescriptor)] = desc =>
            {
                TProduct product = (TProduct)Activator.CreateInstance(typeof(TConcrete), true);
                apply(product, desc);
                return product;
            };
        }

        /// <summary>Null for a descriptor whose type was never registered.</summary>
        public TProduct Create(TDescriptor desc)
        {
            Func<TDescriptor, TProduct> method;
            return desc != null && _methods.TryGetValue(desc.GetType(), out method) ? method(desc) : null;
        }
    }
}
