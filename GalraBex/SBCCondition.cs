using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using System.Xml;

namespace GalraBex
{
	/// <summary>
	/// Summary description for SBCCondition.
	/// </summary>
	public class SbcCondition
	{
		#region Properties

		/// <summary>
		/// Gets or sets the layout to match on.
		/// </summary>
		public string Layout
		{
			get { return this.layout; }
			set { this.layout = value;}
		}

		/// <summary>
		/// Gets or sets the tagged value to match on.
		/// </summary>
		public bool Tagged
		{
			get { return this.tagged; }
            set { this.tagged = value; }
		}

		/// <summary>
		/// Gets or sets the type of the condition.
		/// </summary>
		public string Type
		{
			get { return this.type; }
			set { this.type = value; }
		}

		/// <summary>
		/// Gets or sets the name of the condition.
		/// </summary>
		public string Name
		{
			get { return this.name; }
			set { this.name = value; }
		}

		/// <summary>
		/// Gets or sets the pages of the condition.
		/// </summary>
		public string Pages
		{
			get { return this.pages; }
			set { this.pages = value; }
		}

		/// <summary>
		/// Gets or sets the text of the condition.
		/// </summary>
		public string Text
		{
			get { return this.text; }
			set { this.text = value; }
		}

		/// <summary>
		/// Gets or sets the field of the condition.
        /// </summary>
		public string Field
		{
			get { return this.field; }
			set { this.field = value; }
		}

		/// <summary>
		/// Gets or sets the wild of the condition.
		/// </summary>
		public bool Wild
		{
			get { return this.wild; }
			set { this.wild = value; }
		}

		/// <summary>
		/// Gets or sets the toler of the condition.
        /// </summary>
		public bool Toler
		{
			get { return this.toler; }
			set { this.toler = value; }
		}

		/// <summary>
		/// Gets or sets the Distance of the condition.
		/// </summary>
		public int Distance
		{
			get { return this.distance; }
			set { this.distance = value; }
		}

        /// <summary>
		/// Gets or sets a value indicating whether the condition is reversed.
        /// </summary>
		public bool Not
		{
			get { return this.not; }
			set { this.not = value; }
        }
        
		/// <summary>
		/// Gets or sets the child conditions.
		/// </summary>
		public SbcCondition[] Conditions
		{
			get
			{
				// Returns a new array each time, so changing the array leaves this condition's
				// children unchanged; add children through AddCondition instead.
				return this.conditions.ToArray();
			}
			set
			{
				// The list is cleared before the new children are added, so setting this property
				// replaces the children rather than adding to them.
				this.conditions.Clear();
				this.conditions.AddRange(value);
			}
        }
        #endregion

        /// <summary>
		/// Returns the fields used in this condition.
		/// </summary>
		/// <returns>The field used in this condition.</returns>
		public string[] GetFields()
		{
			// Collects the distinct field names used anywhere in this condition tree, walking it
			// depth first in document order.
			List<string> fields = new List<string>();
			GetFields(this, fields);
			return fields.ToArray();
		}

        /// <summary>
        /// Adds the string to list if it's not already present.
        /// </summary>
        /// <param name="s">The value to add.</param>
        /// <param name="list">The list to add the value to.</param>
        private void AddToList(string s, List<string> list)
		{
			bool found = false;
			foreach (string s2 in list)
			{
				// Names are compared ignoring case, so "Total" and "TOTAL" count once, and the
				// spelling seen first is the one kept.
				if (s.ToLower() == s2.ToLower())
				{
					found = true;
					break;
				}
			}
			if (!found)
			{
				list.Add(s);
			}
		}

		/// <summary>
		/// Gets the fields from the condition
		/// </summary>
		/// <param name="cond">The condition to search</param>
		/// <param name="fields">The fields found</param>
		private void GetFields(SbcCondition cond, List<string> fields)
		{
			// An empty field is skipped, so group and separator nodes, which are built with an
			// empty area, add nothing to the list.
			if (cond.Field.Length > 0)
			{
				AddToList(cond.Field, fields);
			}
			foreach (SbcCondition subCond in cond.Conditions)
			{
				GetFields(subCond, fields);
			}
		}

		/// <summary>
		/// Copies this condition to the passed object
		/// </summary>
		/// <param name="cond">Copies this object's conditions to the passed in object</param>
		public void CopyTo(SbcCondition cond)
		{
			// The target's children are cleared first so that copying into a used condition does
			// not keep its old children.
			cond.Clear();
			cond.Not = this.not;
			cond.Field = this.Field;
			cond.Name = this.name;
			cond.Pages = this.pages;
			cond.Text = this.text;
			cond.Type = this.type;
			cond.Wild = this.wild;
			cond.Toler = this.toler;
			cond.Distance = this.distance;
			// Tagged is never copied, so the target keeps its own value and a fresh child keeps
			// false.
			cond.layout = this.layout;
			// Each child is cloned recursively into a new object, so the copy shares no child
			// instances with this condition.
			foreach (SbcCondition c in this.conditions)
			{
				SbcCondition newCond = new SbcCondition(false, "", "", "", "", "", false, "", false, 2);
				c.CopyTo(newCond);
				cond.AddCondition(newCond);
			}
		}

		/// <summary>
		/// Adds a sub condition to this condition.
		/// </summary>
		/// <param name="condition">The condition to add.</param>
		public void AddCondition(SbcCondition condition)
		{
			conditions.Add(condition);
		}

		#region Private Fields

		/// <summary>
		/// The layout to match for the condition.
		/// </summary>
		private string layout = "";

		/// <summary>
		/// The tagged value to match for the condition.
		/// </summary>
		private bool tagged = false;

		/// <summary>
		/// The type of the condition.
		/// </summary>
		private string type = "";

		/// <summary>
		/// The name of the condition.
		/// </summary>
		private string name = "";

		/// <summary>
		/// The pages to search on.
		/// </summary>
		private string pages = "1-$";

		/// <summary>
		/// The text to match against.
		/// </summary>
		private string text = "";

		/// <summary>
		/// The field to match against.
		/// </summary>
		private string field = "";

		/// <summary>
		/// Whether wildcards are used.
		/// </summary>
		private bool wild = false;

		/// <summary>
		/// Whether the rectangle tolerance is used.
		/// </summary>
		private bool toler = false;

		/// <summary>
		/// The distance the rectangle can be from the expected rectangle and still match.
		/// </summary>
		private int distance = 2;

		/// <summary>
		/// Whether the condition is reversed or normal.
		/// </summary>
		private bool not = false;

		/// <summary>
		/// The sub-conditions of the condition.
		/// </summary>
		private List<SbcCondition> conditions = new List<SbcCondition>();

		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="SbcCondition"/> class.
		/// </summary>
		/// <param name="not">Whether the condition is reversed or not.</param>
		/// <param name="type">The type of condition.</param>
		/// <param name="name">The name of the condition.</param>
		/// <param name="text">The condition text.</param>
		/// <param name="pages">The pages to search for.</param>
		/// <param name="area">The area of the condition.</param>
		/// <param name="wild">Whether wildcards are used.</param>
		/// <param name="layout">The layout to match.</param>
		/// <param name="toler">Whether the rectangle tolerance is used.</param>
		/// <param name="distance">The rectangle tolerance distance.</param>
		public SbcCondition(bool not, string type, string name, string text, string pages, string area, bool wild, string layout, bool toler, int distance)
		{
			this.not = not;
			this.type = type;
			this.name = name;
			this.pages = pages;
			this.text = text;
			this.field = area;
			this.wild = wild;
			this.layout = layout;
			this.toler = toler;
			this.distance = distance;
			this.conditions = new List<SbcCondition>();
		}

		/// <summary>
		/// Removes all of the sub-conditions.
		/// </summary>
		public void Clear()
		{
			conditions.Clear();
		}

		/// <summary>
		/// Converts all the child conditions (including nested conditions) from XML to the SBC condition object model.
		/// </summary>
		/// <param name="el">The element to convert.</param>
		/// <param name="cond">The condition to convert to.</param>
		public static void LoadConditions(XmlElement el, SbcCondition cond)
		{
			// Only element children are read; comments, text and whitespace nodes are skipped.
			foreach (XmlNode n in el.ChildNodes)
			{
				XmlElement e = n as XmlElement;
				if (e == null)
				{
					continue;
				}
				// An element named "condition" in any case is a leaf test. Any other name except
				// "separator" becomes a group whose children are loaded recursively.
				if (e.Name.ToLower() == "condition")
				{
					bool wild = false;
					if (e.HasAttribute("wildcards"))
					{
						if (e.Attributes["wildcards"].Value == "yes")
						{
							wild = true;
						}
					}
					string layout = "";
					if (e.HasAttribute("layout"))
					{
						layout = e.Attributes["layout"].Value;
					}
					// A leaf that lacks any of type, text, pages or area is dropped without error,
					// and so are its own children.
					if (e.HasAttribute("type") && e.HasAttribute("text") && e.HasAttribute("pages") && e.HasAttribute("area"))
					{
						bool toler = false;
						int distance = 2;
						// Toler and distance are read only when both attributes are present;
						// otherwise the defaults of false and 2 stay. A distance that is not an
						// integer makes int.Parse throw.
						if (e.HasAttribute("toler") && e.HasAttribute("distance"))
						{
							toler = e.Attributes["toler"].Value == "yes";
							distance = int.Parse(e.Attributes["distance"].Value);
						}
						bool not = false;
						if (e.HasAttribute("not"))
						{
							not = e.Attributes["not"].Value == "yes";
						}
						// The leaf keeps the element's own name, so its case is whatever the file
						// uses; SaveConditions compares names ignoring case.
						cond.AddCondition(new SbcCondition(not, e.Attributes["type"].Value, e.Name, e.Attributes["text"].Value,
							e.Attributes["pages"].Value, e.Attributes["area"].Value, wild, layout, toler, distance));
					}
				}
				else if (e.Name.ToLower() != "separator")
				{
					// Group names are stored in upper case, and SaveConditions writes them back in
					// lower case, so the case used in the file is not kept.
					SbcCondition subCond = new SbcCondition(false, "", e.Name.ToUpper(), "", "", "", false, "", false, 2);
					cond.AddCondition(subCond);
					LoadConditions(e, subCond);
				}
				else
				{
					// Separators without a text attribute get this dashed line as their default
					// label.
					string text = "--------------------------------";
					if (e.HasAttribute("text"))
					{
						text = e.Attributes["text"].Value;
					}
					SbcCondition subCond = new SbcCondition(false, "", e.Name.ToUpper(), text, "", "", false, "", false, 2);
					cond.AddCondition(subCond);
					LoadConditions(e, subCond);
				}
			}
		}

        /// <summary>
		/// Returns the text that follows the key at the given index, up to the next key found.
		/// </summary>
		/// <param name="s">The string to search.</param>
		/// <param name="keys">The keys to match against.</param>
		/// <param name="index">The index of the key.</param>
		/// <returns>The string found.</returns>
		[SuppressMessage("Microsoft.Performance", "CA1820:TestForEmptyStringsUsingStringLength", Justification = "The result of the method is returned (not new string unintentionally).")]
		public static string GetParam(string s, string[] keys, int index)
		{
			string key = keys[index];
			// Only the first occurrence of the key is used, and the search is culture-sensitive
			// and case-sensitive.
			int p = s.IndexOf(key);

			if (p >= 0)
			{
				int last = s.Length;

				// Only keys listed after the given index can end the value. The nearest key in
				// list order wins, not the nearest key in position. Example: s = "A:1B:2", keys =
				// {"A:", "B:"}, index 0 gives "1".
				for (int i = index + 1; i < keys.Length; i++)
				{
					// The search starts after the key, so a later key inside it is not taken.
					int x = s.IndexOf(keys[i], p + key.Length);
					if (x > 0)
					{
						last = x;
						break;
					}
				}

				s = s.Substring(p + key.Length, last - p - key.Length);
				if (s.Length == 0)
				{
					// An empty value becomes a single space so callers can tell "key present, no
					// value" apart from "key absent", which returns "".
					s = " ";
				}
				return s;
			}
			return "";
        }

        /// <summary>
		/// Saves all the conditions from this object into an xml object.
		/// </summary>
		/// <param name="el">The root element to save to.</param>
		/// <param name="cond">The conditions to save.</param>
		public static void SaveConditions(XmlElement el, SbcCondition cond)
		{
			foreach (SbcCondition subCond in cond.Conditions)
			{
				// Only leaf conditions write their attributes. Separators keep only their text,
				// and groups keep only their name and children.
				if (subCond.Name.ToLower() == "condition")
				{
					XmlElement e = el.OwnerDocument.CreateElement("Condition");
					XmlAttribute a;
					a = el.OwnerDocument.CreateAttribute("type");
					a.Value = subCond.Type.ToString();
					e.Attributes.Append(a);
					a = el.OwnerDocument.CreateAttribute("text");
					a.Value = subCond.Text;
					e.Attributes.Append(a);
					a = el.OwnerDocument.CreateAttribute("pages");
					a.Value = subCond.Pages;
					e.Attributes.Append(a);
					a = el.OwnerDocument.CreateAttribute("area");
					a.Value = subCond.Field;
					e.Attributes.Append(a);
					a = el.OwnerDocument.CreateAttribute("wildcards");
					a.Value = subCond.Wild ? "yes" : "no";
					e.Attributes.Append(a);
					a = el.OwnerDocument.CreateAttribute("toler");
					a.Value = subCond.Toler ? "yes" : "no";
					e.Attributes.Append(a);
					a = el.OwnerDocument.CreateAttribute("distance");
					a.Value = subCond.Distance.ToString();
					e.Attributes.Append(a);
					a = el.OwnerDocument.CreateAttribute("layout");
					a.Value = subCond.Layout;
					e.Attributes.Append(a);
					// The element is appended before the "not" attribute is added; the attribute
					// still lands on the element because it is appended to the same object.
					el.AppendChild(e);
					a = el.OwnerDocument.CreateAttribute("not");
					a.Value = subCond.Not ? "yes" : "no";
					e.Attributes.Append(a);
				}
				else if (subCond.Name.ToLower() != "separator")
				{
					// Group elements are written with lowercase names, while LoadConditions
					// upper-cases them on reading.
					XmlElement subEl = el.OwnerDocument.CreateElement(subCond.Name.ToLower());
					el.AppendChild(subEl);
					SaveConditions(subEl, subCond);
				}
				else
				{
					XmlElement el2 = el.OwnerDocument.CreateElement("Separator");
					XmlAttribute a = el.OwnerDocument.CreateAttribute("text");
					a.Value = subCond.Text;
					el2.Attributes.Append(a);
					el.AppendChild(el2);
				}
			}
		}
	}
}
