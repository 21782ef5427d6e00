using CommonServiceLocator;
using SimpleInjector;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System;
namespace Common
{
	/// <summary>
	/// Exposes a SimpleInjector container through IServiceLocator. Keys are ignored, so keyed
	/// lookups resolve the unkeyed registration.
	/// </summary>
	public class SimpleInjectorServiceLocatorAdapter : IServiceLocator, IServiceProvider
	{
		private readonly Container container;
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SimpleInjectorServiceLocatorAdapter(Container container)
		{
			this.container = container;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public IEnumerable<TService> GetAllInstances<TService>()
		{
			return this.container.GetAllInstances(typeof(TService)).Cast<TService>();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public IEnumerable<object> GetAllInstances(Type serviceType)
		{
			IServiceProvider provider = this.container;

			var collectionType = typeof(IEnumerable<>).MakeGenericType(serviceType);
			// The IEnumerable<T> is requested through IServiceProvider, which can return null
			// instead of throwing when nothing is registered. That null becomes an empty sequence.
			IEnumerable<object> services = (IEnumerable<object>)provider.GetService(collectionType);

			return services ?? Enumerable.Empty<object>();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TService GetInstance<TService>(string key)
		{
			return (TService)GetInstance(typeof(TService));
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TService GetInstance<TService>()
		{
			// Container.GetInstance throws if the type cannot be resolved, while GetService below
			// returns null.
			return (TService)this.container.GetInstance(typeof(TService));
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public object GetInstance(Type serviceType, string key)
		{
			return GetInstance(serviceType);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public object GetInstance(Type serviceType)
		{
			return this.container.GetInstance(serviceType);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public object GetService(Type serviceType)
		{
			return ((IServiceProvider)this.container).GetService(serviceType);
		}
	}
}
