// What the scene files held: objects, their components, buttons wired to handlers, and one generic helper that gives
// unassigned engine references blank placeholders, as the scene's art and child objects would.
using System;
using System.Collections;
using System.Reflection;
using UnityEngine;

public static class Build
{
	public static GameObject Object(string name, Transform parent = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent, false);
		return go;
	}

	public static T Add<T>(string name, Transform parent = null) where T : Component
	{
		return Object(name, parent).AddComponent<T>();
	}

	// A UI button whose click sends `handler` (with its argument, if any) to the target script.
	public static UnityEngine.UI.Button Button(string name, Transform parent, UnityEngine.Object target, string handler, object argument = null)
	{
		GameObject go = Object(name, parent);
		go.AddComponent<UnityEngine.UI.Image>();
		UnityEngine.UI.Button button = go.AddComponent<UnityEngine.UI.Button>();
		button.onClick.AddPersistentListener(target, handler, argument);
		return button;
	}

	// Gives each unassigned public or [SerializeField] reference of the script a blank placeholder: engine components and
	// objects as children named after the field, art as blank assets, arrays and lists empty. Game scripts stay unassigned.
	public static T Fill<T>(T script) where T : Component
	{
		for (Type type = script.GetType(); type != typeof(MonoBehaviour) && type != null; type = type.BaseType)
			foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				if (!field.IsPublic && field.GetCustomAttribute<SerializeField>() == null) continue;
				if (field.GetValue(script) is object value && !(value is UnityEngine.Object o && o == null)) continue;
				object placeholder = Placeholder(field.FieldType, field.Name.StartsWith("m_") ? field.Name.Substring(2) : field.Name, script.transform);
				if (placeholder != null) field.SetValue(script, placeholder);
			}
		return script;
	}

	static object Placeholder(Type type, string name, Transform parent)
	{
		if (type.IsArray) return Array.CreateInstance(type.GetElementType(), 0);
		if (type == typeof(string)) return string.Empty;
		if (type.IsGenericType && typeof(IList).IsAssignableFrom(type)) return Activator.CreateInstance(type);
		if (type.IsClass && !typeof(UnityEngine.Object).IsAssignableFrom(type) && (type.Attributes & TypeAttributes.Serializable) != 0) return Activator.CreateInstance(type);
		if (type.IsAbstract || type.Assembly != typeof(GameObject).Assembly) return null;
		if (type == typeof(GameObject)) return Object(name, parent);
		if (type == typeof(Transform)) return Object(name, parent).transform;
		if (typeof(Component).IsAssignableFrom(type)) return Object(name, parent).AddComponent(type);
		if (typeof(UnityEngine.Object).IsAssignableFrom(type)) return Resources.Load(name, type);
		return null;
	}
}
