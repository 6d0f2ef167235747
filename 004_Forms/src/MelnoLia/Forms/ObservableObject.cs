/*
 * Raises property change notices and then raises further notices for properties that attributes
 * declare as depending on the changed one. RaisePropertyChanged checks the name, fires the event,
 * then passes the name to ObservableDependencies. On first use of a runtime type,
 * ObservableDependencies scans all its properties for DependsOn or CalculatedFrom attributes. It
 * caches a map from each source property name to its dependents. Each dependent is notified
 * through the same RaisePropertyChanged, so chains of dependencies cascade.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace MelnoLia.Forms
{
	internal static class ObservableDependencies
	{
		internal struct PropertyChangeDefinition
		{
			public string PropertyName;
			public ObservableDependencyAttribute Attribute;
		}

		/// <summary>
		/// Maps each runtime type to a lookup from a source property name to its dependent
		/// definitions; a type's entry is built on its first lookup and never cleared.
		/// </summary>
		private static readonly Dictionary<Type, Dictionary<string, List<PropertyChangeDefinition>>> usages = new Dictionary<Type, Dictionary<string, List<PropertyChangeDefinition>>>(); 
		/// <summary>
		/// Shared result for names with no dependents, so such lookups allocate nothing.
		/// </summary>
		private static readonly PropertyChangeDefinition[] empty = new PropertyChangeDefinition[0];

		private static Dictionary<string, List<PropertyChangeDefinition>> registerAllDepProperties(Type type)
		{
			Dictionary<string, List<PropertyChangeDefinition>> dict = new Dictionary<string, List<PropertyChangeDefinition>>();

			usages.Add(type, dict);

			foreach (var properyInfo in type.FindAllProperties())
			{
				var attrib = properyInfo.GetCustomAttribute<ObservableDependencyAttribute>();
				if (attrib != null)
				{
					PropertyChangeDefinition def = new PropertyChangeDefinition {
						PropertyName = properyInfo.Name,
						Attribute = attrib
					};

					// A property that lists several sources is added under each of them, e.g.
					// [DependsOn("A,B")] on Total files Total under both A and B.
					foreach (var propertyName in attrib.SourceProperties)
					{
						List<PropertyChangeDefinition> lst;
						if (!dict.TryGetValue(propertyName, out lst))
						{
							lst = new List<PropertyChangeDefinition>();
							dict.Add(propertyName, lst);
						}

						lst.Add(def);
					}
				}
			}

			return dict;
		}

		internal static PropertyChangeDefinition[] GetDependenceProperties(Type type, string changedPropertyName)
		{
			Dictionary<string, List<PropertyChangeDefinition>> dict;
			if (!usages.TryGetValue(type, out dict))
			{
				dict = registerAllDepProperties(type);
			}

			List<PropertyChangeDefinition> lst;
			if (dict.TryGetValue(changedPropertyName, out lst))
			{
				// A copy is returned, so the caller loops over a snapshot of the list.
				return lst.ToArray();
			}
			
			return empty;
		}

		internal static void Perform(object obj, string changedPropertyName, Action<string> raisePropertyChangeNotifyAction)
		{
			var type = obj.GetType();
			foreach (PropertyChangeDefinition definition in GetDependenceProperties(type, changedPropertyName))
			{
				// When the attribute names a field, that field is set to null before the dependent
				// is announced; a missing field raises ArgumentException and a failed assignment
				// is wrapped in InvalidOperationException.
				if (definition.Attribute.OnChange_SetNull != null)
				{
					var field = type.FindField(definition.Attribute.OnChange_SetNull);

					if (field != null)
					{
						try
						{
							field.SetValue(obj, null);
						}
						catch (Exception ex)
						{
							throw new InvalidOperationException(string.Format("Unable to reset field '{0}' in class '{1}'. Make sure that the field is Nullable", definition.Attribute.OnChange_SetNull, type.FullName), ex);
						}
					}
					else
						throw new ArgumentException(string.Format("Unable to reset field. Field '{0}' doesn't exists in class '{1}'", definition.Attribute.OnChange_SetNull, type.FullName));
				}

				// The callback is RaisePropertyChanged, so the dependent's own dependents are
				// processed in turn.
				raisePropertyChangeNotifyAction(definition.PropertyName);
			}
		}
	}

	public abstract class ObservableDependencyAttribute : Attribute
	{
		/// <summary>
		/// A single argument is split on commas, so "A,B" gives {"A","B"}; two or more arguments
		/// are taken as given.
		/// </summary>
		protected ObservableDependencyAttribute(params string[] sourceProperties)
		{
			if (sourceProperties.Length == 1)
				SourceProperties = sourceProperties[0].Split(new[] { ',' });

			if (sourceProperties.Length > 1)
				SourceProperties = sourceProperties;
		}

		public string[] SourceProperties { get; private set; }

		public string OnChange_SetNull
		{
			get { return onChange_setNull; }
		}

		private string onChange_setNull;
	}

	[AttributeUsage(AttributeTargets.Property, Inherited = false, AllowMultiple = false)]
	public sealed class CalculatedFromAttribute : ObservableDependencyAttribute
	{
		public CalculatedFromAttribute(params string[] sourceProperties)
			: base(sourceProperties)
		{
		}
	}

	[AttributeUsage(AttributeTargets.Property, Inherited = false, AllowMultiple = false)]
	public sealed class DependsOnAttribute : ObservableDependencyAttribute
	{
		public DependsOnAttribute(params string[] sourceProperties)
			: base(sourceProperties)
		{
		}
	}

	public abstract class ObservableObject : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// When the name is omitted, CallerMemberName supplies the name of the calling property.
		/// </summary>
		protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
		{
		    RaisePropertyChanged(new PropertyChangedEventArgs(propertyName));
		}

		protected virtual void RaisePropertyChanged<T>(Expression<Func<T>> propertyExpression)
		{
		    var propertyName = GetPropertyName(propertyExpression);
            RaisePropertyChanged(new PropertyChangedEventArgs(propertyName));
		}

		/// <summary>
		/// Order is verify, then event handlers, then dependents, so listeners always see the
		/// source property's notice before those of the properties derived from it.
		/// </summary>
		protected virtual void RaisePropertyChanged(PropertyChangedEventArgs e)
		{
            VerifyPropertyName(e.PropertyName);

            var handler = PropertyChanged;
            if (handler != null)
				handler(this, e);

			ObservableDependencies.Perform(this, e.PropertyName, RaisePropertyChanged);
		}

		[System.Diagnostics.DebuggerStepThrough]
		protected void VerifyPropertyName(string propertyName)
		{
			// A null or empty name signals that all properties changed, so it is not looked up.
			if (string.IsNullOrEmpty(propertyName))
				return;

			// The search covers the whole hierarchy and, since declared properties are used,
			// non-public properties as well.
			var info = GetType().FindProperty(propertyName);

			if (info == null)
				throw new ArgumentException("Property not found", propertyName);
		}

		/// <summary>
		/// Stores and notifies only when the default equality comparer finds a difference, and
		/// reports whether it did: Set(ref name, "x") while name is already "x" returns false and
		/// raises nothing.
		/// </summary>
		protected bool Set<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
		{
			if (EqualityComparer<T>.Default.Equals(storage, value))
			{
				return false;
			}

			storage = value;
			RaisePropertyChanged(propertyName);
			return true;
		}

		/// <summary>
		/// Accepts only a lambda whose body is a member access, e.g. () =&gt; Title, which yields
		/// "Title".
		/// </summary>
		private string GetPropertyName<T>(Expression<Func<T>> propertyExpression)
		{
		    if (propertyExpression == null)
		    {
		        throw new ArgumentNullException("propertyExpression");
		    }

		    if (propertyExpression.Body.NodeType != ExpressionType.MemberAccess)
		    {
		        throw new ArgumentException("Should be a member access lambda expression", "propertyExpression");
		    }

            var body = (MemberExpression)propertyExpression.Body;
		    return body.Member.Name;
		}

	}
}
