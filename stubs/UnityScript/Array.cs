// Stand-in for UnityScript's dynamic Array (UnityScript.Lang.Array): the members the converted
// scripts call.
using System.Collections.Generic;

namespace UnityScript.Lang
{
	/// <summary>
	/// Fewer members than UnityScript's Array, which also has Pop and Sort.
	/// </summary>
	public class Array
	{
		readonly List<object> items = new List<object>();
		public int length { get { return items.Count; } }
		public object this[int index]
		{
			get { return items[index]; }
			set { while (items.Count <= index) items.Add(null); items[index] = value; }
		}
		public void Add(object value) { items.Add(value); }
		public int Push(object value) { items.Add(value); return items.Count; }
		public object Shift()
		{
			if (items.Count == 0) return null;
			var first = items[0];
			items.RemoveAt(0);
			return first;
		}
	}
}
