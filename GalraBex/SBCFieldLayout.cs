using System;
using System.Globalization;
using System.Drawing;
using System.Xml;

namespace GalraBex
{
	/// <summary>
	/// Holds the data for a field on a layout.
	/// </summary>
	public class SbcFieldLayout
	{
		/// <summary>
		/// The name of the field.
		/// </summary>
		private string name;
		/// <summary>
		/// Gets or sets the name of the field.
		/// </summary>
		public string Name
		{
			get { return this.name; }
            // The name is trimmed when set through the property, but LoadXml assigns the field
            // directly, so names read from XML are not trimmed.
            set { this.name = value.Trim(); }
        }

		/// <summary>
		/// The value of the field.
		/// </summary>
		private string val = "";
		/// <summary>
		/// Gets or sets the value of the field.
		/// </summary>
		public string Value
		{
			get { return this.val; }
			set { this.val = value; }
		}

		/// <summary>
		/// The rectangle location of the field.
		/// </summary>
		private RectangleF rect = RectangleF.Empty;
		/// <summary>
		/// Gets or sets the rectangle location of the field.
		/// </summary>
		public RectangleF Rect
		{
			get { return this.rect; }
			set { this.rect = value; }
		}

		/// <summary>
		/// The page number of the field.
		/// </summary>
		private int page = 0;
		/// <summary>
		/// Gets or sets the page number of the field.
		/// </summary>
		public int Page
		{
			get { return this.page; }
			set { this.page = value; }
		}

		/// <summary>
		/// Loads a field from an XML element.
		/// </summary>
		/// <param name="e">The XML element to convert.</param>
		public void LoadXml(XmlElement e)
		{
			if (e.HasAttribute("name"))
			{
				name = e.Attributes["name"].Value;
			}
			if (e.HasAttribute("value"))
			{
				val = e.Attributes["value"].Value;
			}
			if (e.HasAttribute("page"))
			{
				// A page value that is not an integer makes int.Parse throw. A missing page keeps
				// the current value, which starts at 0.
				page = int.Parse(e.Attributes["page"].Value);
			}
			// A page below 1 means the field has no area, so the rectangle is cleared and any
			// stored coordinates are ignored.
			if (page < 1)
			{
				rect = Rectangle.Empty;
			}
			else
			{
				if (e.HasAttribute("left") && e.HasAttribute("top") && e.HasAttribute("width") && e.HasAttribute("height"))
				{
					// Coordinates are stored in the XML multiplied by 25.4 and are divided by 25.4
					// here. For example, a stored left of 50.8 becomes 2.
					rect = new RectangleF(GetFloatAttribute(e, "left") / 25.4f,
						GetFloatAttribute(e, "top") / 25.4f,
						GetFloatAttribute(e, "width") / 25.4f,
						GetFloatAttribute(e, "height") / 25.4f);
				}
			}
		}

		/// <summary>
		/// Writes a float value to the xml
		/// </summary>
		/// <param name="e">The xml element to write to.</param>
		/// <param name="name">The name of the attribute to save.</param>
		/// <param name="value">The value to save to the attribute.</param>
		private void AddFloatAttribute(XmlElement e, string name, float value)
		{
			XmlAttribute a = e.OwnerDocument.CreateAttribute(name);
			// The invariant culture keeps the decimal point as "." whatever the machine's locale,
			// which matches GetFloatAttribute.
			a.Value = value.ToString(CultureInfo.InvariantCulture);
			e.Attributes.Append(a);
		}

		/// <summary>
		/// Reads a float value from the xml element.
		/// </summary>
		/// <param name="e">The xml element to retrieve attribute from.</param>
		/// <param name="name">The name of the attribute.</param>
		/// <returns>The float value.</returns>
		private float GetFloatAttribute(XmlElement e, string name)
		{
			float f = 0;
			if (e.HasAttribute(name))
			{
				// A value that cannot be parsed leaves f as 0 instead of throwing, because
				// TryParse sets its out value to 0 on failure.
				float.TryParse(e.Attributes[name].Value, NumberStyles.Any, CultureInfo.InvariantCulture, out f);
			}
			return f;
		}

		/// <summary>
		/// Saves the field to an xml element.
		/// </summary>
		/// <param name="e">The xml element to save to.</param>
		public void SaveXml(XmlElement e)
		{
			XmlAttribute a = e.OwnerDocument.CreateAttribute("name");
			a.Value = name;
			e.Attributes.Append(a);
			XmlAttribute a2 = e.OwnerDocument.CreateAttribute("value");
			a2.Value = this.val;
			e.Attributes.Append(a2);
			XmlAttribute a3 = e.OwnerDocument.CreateAttribute("page");
			a3.Value = this.page.ToString();
			e.Attributes.Append(a3);
			// Each coordinate is multiplied by 25.4 here and divided by 25.4 again in LoadXml. The
			// rectangle is written even when the page is below 1; LoadXml then ignores it.
			this.AddFloatAttribute(e, "left", this.rect.Left * 25.4f);
			this.AddFloatAttribute(e, "top", this.rect.Top * 25.4f);
			this.AddFloatAttribute(e, "width", this.rect.Width * 25.4f);
			this.AddFloatAttribute(e, "height", this.rect.Height * 25.4f);
		}
	}
}
