/*
 * Holds a layout tile's name, text and back colours and its ordered test items, stored as XML.
 * Colours pass through XmlColor, which writes an HTML colour string plus an optional Alpha
 * attribute. Each XmlColor setter keeps the part the other sets, so attribute order does not
 * matter.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Design;
using System.Xml.Serialization;
using AIM_Controller.Classes;
using AIM_Controller.Classes.Test;

namespace AIM_Controller.Classes.Data
{
    /// <summary>
    /// ButtonTile : Used to keep track of information about layout
    /// </summary>
    [Serializable]
    public class ButtonTile
    {
        public string Name = string.Empty;
        /// <summary>
        /// XmlElement Type makes XmlSerializer handle this Color through XmlColor's implicit
        /// conversions.
        /// </summary>
        [XmlElement(Type = typeof(XmlColor))]
        public Color TextColor = Color.Black;
        [XmlElement(Type = typeof(XmlColor))]
        public Color BackColor = Color.Gray;
        public List<TestItem> TestItems = new List<TestItem>();
    }



    /// <summary>
    /// Wraps one Color for XML; the implicit conversions let Color fields serialize through it.
    /// </summary>
    public class XmlColor
    {
        private Color _color = Color.Black;

        public XmlColor() { }
        public XmlColor(Color c) { _color = c; }
        public Color ToColor() { return _color; }
        public void FromColor(Color c) { _color = c; }
        public static implicit operator Color(XmlColor x) { return x.ToColor(); }
        public static implicit operator XmlColor(Color c) { return new XmlColor(c); }

        [XmlAttribute]
        public string Web
        {
            get { return System.Drawing.ColorTranslator.ToHtml(_color); }

            // Keeps the current alpha: with Alpha already 128, "#FF0000" gives ARGB(128,255,0,0);
            // set first, alpha 255 stays until Alpha applies 128.
            set
            {
                try
                {
                    // Handle Alpha
                    if (Alpha == 255)
                        _color = System.Drawing.ColorTranslator.FromHtml(value);
                    else // Convert an Hex value to RGB + Alpha
                        _color = Color.FromArgb(Alpha, System.Drawing.ColorTranslator.FromHtml(value));
                }
                catch (Exception)
                {
                    // Unparsable text leaves opaque black, dropping any alpha already set.
                    _color = Color.Black;
                }
            }
        }

        [XmlAttribute]
        public byte Alpha
        {
            get { return _color.A; }
            set
            {
                // Replaces only alpha and keeps the current RGB.
                if (value != _color.A)
                    _color = Color.FromArgb((int)value, _color);
            }
        }

        /// <summary>
        /// Alpha is written only when the colour is not fully opaque.
        /// </summary>
        public bool ShouldSerializeAlpha() { return Alpha < 255; }
    }   
}
