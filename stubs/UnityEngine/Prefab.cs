// Stand-in for the Unity 4 engine (not rebuilt): reads the prefab and level files that take the place
// of the engine's scenes and prefabs (JSON; the format is in the README).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using LitJson;

namespace UnityEngine
{
	static class Prefab
	{
		/// <summary>
		/// Builds the root nodes of a file, one node or an array of them; an asset never runs.
		/// </summary>
		internal static List<GameObject> Build(string json, bool asset)
		{
			JsonData data = JsonMapper.ToObject(json);
			List<GameObject> built = new List<GameObject>();
			List<KeyValuePair<Component, JsonData>> fields = new List<KeyValuePair<Component, JsonData>>();
			Engine.building++;
			try {
				for (int i = 0; i < (data.IsArray ? data.Count : 1); i++) {
					built.Add(Node(data.IsArray ? data[i] : data, null, asset, fields));
				}
				foreach (KeyValuePair<Component, JsonData> f in fields) {
					foreach (string key in f.Value.Keys.Where(k => k != "type")) {
						Set(f.Key, key, f.Value[key], built);
					}
				}
			} finally {
				Engine.building--;
			}
			return built;
		}

		static GameObject Node(JsonData node, Transform parent, bool asset, List<KeyValuePair<Component, JsonData>> fields)
		{
			GameObject g = new GameObject((string)node["name"], parent, asset);
			if (node.ContainsKey("active")) {
				g.active = (bool)node["active"];
			}
			if (node.ContainsKey("components")) {
				foreach (JsonData c in node["components"]) {
					string name = (string)c["type"];
					Type type = Type.GetType("UnityEngine." + name) ?? Type.GetType(name) ?? Type.GetType(name + ", Game");
					if (type == null) {
						throw new FormatException("No component type " + name);
					}
					fields.Add(new KeyValuePair<Component, JsonData>(g.AddComponent(type), c));
				}
			}
			if (node.ContainsKey("children")) {
				foreach (JsonData c in node["children"]) {
					Node(c, g.transform, asset, fields);
				}
			}
			return g;
		}

		static void Set(Component c, string key, JsonData value, List<GameObject> built)
		{
			FieldInfo field = c.GetType().GetField(key);
			PropertyInfo property = c.GetType().GetProperty(key);
			if (field == null && property == null) {
				throw new FormatException(c.GetType().Name + " has no field " + key);
			}
			object v = Value(value, field != null ? field.FieldType : property.PropertyType, built);
			if (field != null) {
				field.SetValue(c, v);
			} else {
				property.SetValue(c, v);
			}
		}

		/// <summary>
		/// A number, bool, string, enum name, [x, y], [x, y, z], [x, y, w, h], an array, a path of names
		/// from the file's root for an object or component, or "@path" for a Resources asset.
		/// </summary>
		static object Value(JsonData v, Type type, List<GameObject> built)
		{
			if (v == null) {
				return null;
			}
			if (type.IsArray) {
				Array list = Array.CreateInstance(type.GetElementType(), v.Count);
				for (int i = 0; i < v.Count; i++) {
					list.SetValue(Value(v[i], type.GetElementType(), built), i);
				}
				return list;
			}
			if (v.IsArray) {
				float[] n = Enumerable.Range(0, v.Count).Select(i => Convert.ToSingle(Value(v[i], typeof(float), built))).ToArray();
				if (type == typeof(Vector2)) return new Vector2(n[0], n[1]);
				if (type == typeof(Vector3)) return new Vector3(n[0], n[1], n[2]);
				return new Rect(n[0], n[1], n[2], n[3]);
			}
			if (v.IsBoolean) {
				return (bool)v;
			}
			if (!v.IsString) {
				return Convert.ChangeType(v.IsDouble ? (double)v : v.IsLong ? (long)v : (int)v, type);
			}
			string s = (string)v;
			if (s.StartsWith("@")) {
				return Resources.Load(s.Substring(1), type);
			}
			if (type.IsEnum) {
				return Enum.Parse(type, s);
			}
			if (!typeof(Object).IsAssignableFrom(type)) {
				return s;
			}
			string[] path = s.Split(new[] { '/' }, 2);
			GameObject root = built.FirstOrDefault(g => g.name == path[0]);
			Transform t = root == null ? null : path.Length == 1 ? root.transform : root.transform.Find(path[1]);
			if (t == null) {
				throw new FormatException("No object " + s);
			}
			return type == typeof(GameObject) ? (object)t.gameObject : t.gameObject.GetComponent(type);
		}
	}
}
