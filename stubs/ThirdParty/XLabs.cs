// Stands in for XLabs.Ioc (SimpleContainer, Resolver) and XLabs.Forms.Controls.ExtendedLabel.
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace XLabs.Ioc
{
	public interface IResolver
	{
		T Resolve<T>() where T : class;
	}

	public interface IDependencyContainer
	{
		IDependencyContainer Register<T>(Func<IResolver, T> func) where T : class;
		IDependencyContainer Register<T, TImpl>() where T : class where TImpl : class, T, new();
		IResolver GetResolver();
	}

	public class SimpleContainer : IDependencyContainer, IResolver
	{
		readonly Dictionary<Type, Func<IResolver, object>> services = new Dictionary<Type, Func<IResolver, object>>();

		public IDependencyContainer Register<T>(Func<IResolver, T> func) where T : class
		{
			services[typeof(T)] = func;
			return this;
		}

		public IDependencyContainer Register<T, TImpl>() where T : class where TImpl : class, T, new()
		{
			services[typeof(T)] = r => new TImpl();
			return this;
		}

		public IResolver GetResolver() => this;

		public T Resolve<T>() where T : class => services.TryGetValue(typeof(T), out var func) ? (T)func(this) : null;
	}

	public static class Resolver
	{
		static IResolver resolver;

		public static void SetResolver(IResolver resolver)
		{
			if (Resolver.resolver != null)
				throw new InvalidOperationException("The resolver is already set.");
			Resolver.resolver = resolver;
		}

		public static void ResetResolver() => resolver = null;

		public static T Resolve<T>() where T : class
		{
			if (resolver == null)
				throw new InvalidOperationException("The resolver is not set.");
			return resolver.Resolve<T>();
		}
	}
}

namespace XLabs.Forms.Controls
{
	public class ExtendedLabel : Label
	{
		public bool IsStrikeThrough
		{
			get => TextDecorations.HasFlag(TextDecorations.Strikethrough);
			set => TextDecorations = value ? TextDecorations | TextDecorations.Strikethrough : TextDecorations & ~TextDecorations.Strikethrough;
		}
	}
}
