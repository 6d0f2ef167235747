/*
 * Looks up fields and properties by exact name across a type and all of its base types, using the
 * TypeInfo reflection API. Each Type overload converts to TypeInfo and forwards to the matching
 * TypeInfo overload.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

public static class TypeExtension
{
	public static FieldInfo FindField(this Type type, string fieldName)
	{
		return FindField(type.GetTypeInfo(), fieldName);
	}

	/// <summary>
	/// Searches only the fields declared at this level and goes up to the base type only when none
	/// matches, so a field declared lower down hides a same-named one above it; returns null once
	/// the root type has been passed.
	/// </summary>
	public static FieldInfo FindField(this TypeInfo typeInfo, string fieldName)
	{
		var field = typeInfo.DeclaredFields.FirstOrDefault(f => f.Name == fieldName);
		if (field == null && typeInfo.BaseType != null)
			return FindField(typeInfo.BaseType.GetTypeInfo(), fieldName);
		return field;
	}

	public static PropertyInfo FindProperty(this Type type, string propertyName)
	{
		return FindProperty(type.GetTypeInfo(), propertyName);
	}

	public static PropertyInfo FindProperty(this TypeInfo typeInfo, string propertyName)
	{
		var property = typeInfo.DeclaredProperties.FirstOrDefault(p => p.Name == propertyName);
		if (property == null && typeInfo.BaseType != null)
			return FindProperty(typeInfo.BaseType.GetTypeInfo(), propertyName);
		return property;
	}

	public static PropertyInfo[] FindAllProperties(this Type type, Func<PropertyInfo, bool> predicate = null)
	{
		return FindAllProperties(type.GetTypeInfo(), predicate);
	}

	/// <summary>
	/// Walks from the given type up to the root and appends each level's declared properties,
	/// filtered when a predicate is given; derived members come first, and same-named properties
	/// from several levels all appear.
	/// </summary>
	public static PropertyInfo[] FindAllProperties(this TypeInfo typeInfo, Func<PropertyInfo, bool> predicate = null)
	{
		List<PropertyInfo> infos = new List<PropertyInfo>(100);

		while(true)
		{
			infos.AddRange(predicate == null ? typeInfo.DeclaredProperties : typeInfo.DeclaredProperties.Where(predicate));
			if (typeInfo.BaseType == null)
				break;

			typeInfo = typeInfo.BaseType.GetTypeInfo();
		}

		return infos.ToArray();
	}
}
