// Part of the Unity engine stand-in: Instantiate clones a GameObject tree with its components and their serialized field
// values; references into the cloned tree point at the clone, others are kept.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public static partial class Engine
	{
		const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static readonly Assembly s_StubAssembly = typeof(Engine).Assembly;

		internal static Object Clone(Object original, Transform parent, Vector3? position, Quaternion? rotation, bool worldPositionStays)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject sourceRoot = original as GameObject ?? (original as Component)?.gameObject;
			if (sourceRoot == null)
			{
				// An object outside any GameObject tree gets every field copied, private ones too
				// (only NotSerialized, readonly and delegate fields are skipped). Unity copies
				// only the fields it serializes.
				Object copy = (Object)RuntimeHelpers.GetUninitializedObject(original.GetType());
				CopyFields(original, copy, new Dictionary<Object, Object>(), true);
				copy.NewId();
				copy.name = original.name + "(Clone)";
				return copy;
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			bool asset = s_BuildingAsset;
			GameObject root;
			using (BuildScope())
			{
				s_BuildingAsset = false;
				root = CloneTree(sourceRoot.transform, map).gameObject;
				s_BuildingAsset = asset;
				foreach (var pair in map)
					if (pair.Key is Component src && !(src is Transform)) CopyFields(src, pair.Value, map, false);
				root.name = sourceRoot.name + "(Clone)";
				if (parent != null)
				{
					if (position.HasValue || worldPositionStays) root.transform.SetParent(parent, true);
					else { root.transform.m_Parent = parent; parent.m_Children.Add(root.transform); }
				}
				if (position.HasValue) { root.transform.position = position.Value; root.transform.rotation = rotation.Value; }
			}
			return original is GameObject ? root : map[original];
		}

		static Transform CloneTree(Transform source, Dictionary<Object, Object> map)
		{
			GameObject src = source.gameObject;
			Transform t = (Transform)Activator.CreateInstance(source.GetType(), true);
			CopyFields(source, t, map, false);
			t.m_Parent = null; t.m_Children = new List<Transform>();
			t.localPosition = source.localPosition; t.localRotation = source.localRotation; t.localScale = source.localScale;
			GameObject go = new GameObject(src.name, t);
			go.tag = src.tag; go.layer = src.layer; go.m_ActiveSelf = src.m_ActiveSelf;
			map[src] = go; map[source] = t;
			foreach (Component c in src.m_Components)
			{
				if (c is Transform || c.m_Destroyed) continue;
				Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.m_GameObject = go;
				go.m_Components.Add(copy);
				map[c] = copy;
				ComponentAdded(copy);
			}
			foreach (Transform child in source.m_Children)
			{
				Transform ct = CloneTree(child, map);
				ct.m_Parent = t; t.m_Children.Add(ct);
			}
			return t;
		}

		static void CopyFields(object src, object dst, Dictionary<Object, Object> map, bool everything)
		{
			for (Type type = src.GetType(); type != null && type != typeof(object); type = type.BaseType)
			{
				if (type == typeof(Object) || type == typeof(Component) || type == typeof(Transform) || type == typeof(GameObject)) continue;
				bool engineType = type.Assembly == s_StubAssembly;
				foreach (FieldInfo f in type.GetFields(Fields))
				{
					// A public or SerializeField field of a game class is copied whatever its
					// type. A field whose type Unity would not serialize, such as a dictionary or
					// a class without Serializable, ends up shared by reference with the original,
					// where Unity leaves the clone its own initial value.
					if (!everything && !engineType && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
					if ((f.Attributes & FieldAttributes.NotSerialized) != 0 || f.IsInitOnly || f.FieldType.IsSubclassOf(typeof(Delegate))) continue;
					f.SetValue(dst, CopyValue(f.GetValue(src), map));
				}
			}
		}

		static object CopyValue(object value, Dictionary<Object, Object> map)
		{
			if (value == null || value is string || value.GetType().IsPrimitive || value.GetType().IsEnum) return value;
			if (value is Object o) { Object mapped; return map.TryGetValue(o, out mapped) ? mapped : o; }
			if (value is Array array)
			{
				Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), map), i);
				return copy;
			}
			Type type = value.GetType();
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList copy = (IList)Activator.CreateInstance(type);
				foreach (object item in (IList)value) copy.Add(CopyValue(item, map));
				return copy;
			}
			if (type.IsValueType) return value;
			// Serializable classes are copied with private fields included, unlike Unity, which
			// copies only their public and SerializeField fields.
			if ((type.Attributes & TypeAttributes.Serializable) != 0)
			{
				object copy = RuntimeHelpers.GetUninitializedObject(type);
				CopyFields(value, copy, map, true);
				return copy;
			}
			return value;
		}
	}
}
