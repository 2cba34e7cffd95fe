// Stands in for the Unity engine: Object, the base of every engine object (a destroyed object equals
// null), Instantiate with reference remapping, deferred Destroy and FindObjectsOfType.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator ==(Object a, Object b)
		{
			if (ReferenceEquals(a, null)) return !Alive(b);
			if (ReferenceEquals(b, null)) return !Alive(a);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return Alive(o); }
		public override bool Equals(object o) { return (o == null || o is Object) && this == (o as Object); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public static Object Instantiate(Object original) { return Clone(original, false, Vector3.zero, Quaternion.identity); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Clone(original, true, position, rotation);
		}

		/// <summary>Destroys the object (a GameObject with its children) at the end of the frame.</summary>
		public static void Destroy(Object obj) { Destroy(obj, 0); }
		public static void Destroy(Object obj, float t)
		{
			if (Alive(obj)) Engine.destroyQueue.Add(new KeyValuePair<Object, double>(obj, Engine.time + t));
		}

		public static Object FindObjectOfType(Type type)
		{
			Object[] all = FindObjectsOfType(type);
			return all.Length > 0 ? all[0] : null;
		}

		/// <summary>Components on active scene objects; the array's runtime type is the asked type.</summary>
		public static Object[] FindObjectsOfType(Type type)
		{
			var found = new List<Object>();
			// Only components are searched, so asking for GameObject, Material or another
			// non-component type gives an empty array here, while Unity returns the loaded active
			// objects of that type.
			foreach (Component c in Engine.components)
				if (type.IsInstanceOfType(c) && !c.destroyed && c.gameObject.active && !c.gameObject.asset) found.Add(c);
			Array result = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++) result.SetValue(found[i], i);
			return (Object[])result;
		}

		// Copies the original's GameObject with its whole hierarchy; references into the copied
		// hierarchy are pointed at the copies.
		static Object Clone(Object original, bool place, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject or a component can be copied; any other Object, such as a
			// Material, fails this cast with InvalidCastException, while Unity clones it.
			GameObject src = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			var made = new List<Component>();
			GameObject copy = CloneTree(src, null, map, made);
			foreach (var pair in map)
				if (pair.Key is Component && !(pair.Key is Transform)) CopyFields((Component)pair.Key, (Component)pair.Value, map);
			copy.name = src.name + "(Clone)";
			copy.transform.position = place ? position : src.transform.position;
			copy.transform.rotation = place ? rotation : src.transform.rotation;
			Engine.Add(made);
			return map[original];
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<Component> made)
		{
			var g = new GameObject(src.name, false);
			g.tag = src.tag;
			g.layer = src.layer;
			g.activeRaw = src.activeRaw;
			Transform st = src.transform, t = g.transform;
			t.localPositionRaw = st.localPositionRaw;
			t.localRotationRaw = st.localRotationRaw;
			t.localScaleRaw = st.localScaleRaw;
			if (parent != null) { t.parentRaw = parent; parent.children.Add(t); }
			map[src] = g;
			map[st] = t;
			made.Add(t);
			foreach (Component c in src.components)
			{
				if (c is Transform) continue;
				var n = (Component)Activator.CreateInstance(c.GetType(), true);
				g.Attach(n);
				map[c] = n;
				made.Add(n);
			}
			foreach (Transform child in st.children) CloneTree(child.gameObject, t, map, made);
			return g;
		}

		// Game scripts keep their public (serialized) fields; engine stand-ins keep all their state.
		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			if (from is Behaviour) ((Behaviour)to).enabledRaw = ((Behaviour)from).enabledRaw;
			bool engineType = from.GetType().Assembly == typeof(Object).Assembly;
			for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
			{
				bool own = t.Assembly == typeof(Object).Assembly;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// Script fields follow visibility alone: private fields marked SerializeField
					// are skipped and public ones marked NonSerialized are copied, whereas Unity's
					// Instantiate copies by its serialization rules.
					if (!own && !engineType && !f.IsPublic) continue;
					f.SetValue(to, Remap(f.GetValue(from), map));
				}
			}
		}

		static object Remap(object v, Dictionary<Object, Object> map)
		{
			Object o = v as Object;
			if (!ReferenceEquals(o, null)) { Object n; return map.TryGetValue(o, out n) ? n : v; }
			Array a = v as Array;
			if (a != null)
			{
				a = (Array)a.Clone();
				if (a.Rank == 1 && !a.GetType().GetElementType().IsValueType)
					for (int i = 0; i < a.Length; i++) a.SetValue(Remap(a.GetValue(i), map), i);
				return a;
			}
			IList list = v as IList;
			if (list != null && v.GetType().IsGenericType)
			{
				var n = (IList)Activator.CreateInstance(v.GetType());
				foreach (object e in list) n.Add(Remap(e, map));
				return n;
			}
			return v;
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	[AttributeUsage(AttributeTargets.Class)]
	public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }

	[AttributeUsage(AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute { }
}
