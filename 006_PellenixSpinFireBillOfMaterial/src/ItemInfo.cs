using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Pellenix.SpinFire.BillOfMaterial
{
    /// <summary>
    /// Class for storing a rows attributes.
    /// </summary>
    internal class ItemInfo : ICloneable, IIndexable
    {
        #region private Fields

        /// <summary>
        /// The node name of the item.
        /// </summary>
        private string _name;
        /// <summary>
        /// The semi-unique identidier of the item (used for determining a merge).
        /// </summary>
        private string _uniqueAttribute;
        /// <summary>
        /// The level of this item in the tree.
        /// </summary>
        private int _level;
        /// <summary>
        /// The total height of this rows attributes.
        /// </summary>
        private int _rowHeight;
        /// <summary>
        /// The visiblity of the row (is set to false when attributes are merged)
        /// </summary>
        private bool _isHidden;

        /// <summary>
        /// Defaults to false; Clone copies it.
        /// </summary>
        private bool _isPartItem;
        /// <summary>
        /// The amount of this part.
        /// </summary>
        private int _quantity;
        /// <summary>
        /// The attributes of this item, keyed by attribute name.
        /// </summary>
        private Dictionary<string, string> _attributes;
        /// <summary>
        /// _index is not copied by Clone, so a clone starts at index 0.
        /// </summary>
        private long _index;

        #endregion

        #region public Constructors

        /// <summary>
        /// Default Constructor.
        /// </summary>
        internal ItemInfo() : this(String.Empty) { }
        /// <summary>
        /// Constructor for the unique attribute.
        /// </summary>
        /// <param name="uniqueAttribute">The uniqueAttribute.</param>
        internal ItemInfo(string uniqueAttribute)
        {
            // Quantity starts at 1, but no "Quantity" attribute is added until the Quantity setter
            // runs.
            _quantity = 1;
            _attributes = new Dictionary<string, string>();
            _uniqueAttribute = uniqueAttribute;
        }

        #endregion

        #region public Properties

        /// <summary>
        /// Assigns or retreives the node name of the item.
        /// </summary>
        internal string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// Assigns or retreives the uniqueAttribute.
        /// </summary>
        internal string UniqueAttribute
        {
            get { return _uniqueAttribute; }
            set { _uniqueAttribute = value; }
        }
        /// <summary>
        /// Assigns or retreives the level of the item.
        /// </summary>
        internal int Level
        {
            get { return _level; }
            set { _level = value; }
        }
        /// <summary>
        /// Assigns or retreives the rowHeight.
        /// </summary>
        internal int RowHeight
        {
            get { return _rowHeight; }
            set { _rowHeight = value; }
        }
        /// <summary>
        /// Assigns or retreives the status of visiblity (for merging).
        /// </summary>
        internal bool IsHidden
        {
            get { return _isHidden; }
            set { _isHidden = value; }
        }

        internal bool IsPartItem
        {
            get { return _isPartItem; }
            set { _isPartItem = value; }
        }

        /// <summary>
        /// Assigns or retreives the quantity of parts of this item.
        /// </summary>
        internal int Quantity
        {
            get { return _quantity; }
            set 
            {
                _quantity = value;
                try
                {
                    // The indexer setter adds or overwrites the entry and never throws
                    // KeyNotFoundException, so the catch never runs; after any assignment the
                    // attribute always matches the field.
                    _attributes["Quantity"] = _quantity.ToString();
                }
                catch (KeyNotFoundException)
                {
                }
            }
        }
        /// <summary>
        /// Assigns or retreives the attribute dictionary.
        /// </summary>
        internal Dictionary<string, string> Attributes
        {
            get { return _attributes; }
        }

        #endregion
 
        /// <summary>
        /// Method to add a sting attribute.
        /// </summary>
        /// <param name="name">The name of the attribute.</param>
        /// <param name="value">The value of the attribute.</param>
        internal void AddAttribute(string name, string value)
        {
            // Add throws ArgumentException on a duplicate name; use the indexer when a value may
            // already exist.
            _attributes.Add(name, value);
        }

        /// <summary>
        /// Method to return a string attribute
        /// </summary>
        /// <param name="name">The name of the desired attribute.</param>
        /// <returns>The value of the attribute.</returns>
        internal string GetAttributeValue(string name)
        {
            string value = String.Empty;
            try
            {
                value = _attributes[name];
            }
            catch (KeyNotFoundException)
            { }
            // A missing attribute returns an empty string, so it looks the same as an empty value.
            return value;
        }

        #region ICloneable Members

        /// <summary>
        /// Cloning implementation
        /// </summary>
        public object  Clone()
        {
            // The dictionary entries are copied one by one so the clone gets its own dictionary
            // and does not share the original's.
            ItemInfo newInfo = new ItemInfo();
            // set fields
            foreach (KeyValuePair<string, string> pair in this._attributes)
            {
                newInfo._attributes.Add(pair.Key, pair.Value);
            }
            newInfo._level = this._level;
            newInfo._name = this._name;
            newInfo._rowHeight = this._rowHeight;
            newInfo._uniqueAttribute = this._uniqueAttribute;
            newInfo._quantity = this._quantity;
            newInfo._isPartItem = this._isPartItem;
            newInfo._isHidden = this._isHidden;
            return newInfo;
        }

        #endregion

        #region IIndexable Members

        /// <summary>
        /// IIndexable implementation
        /// </summary>
        public long Index
        {
            get
            {
                return _index;
            }
            set
            {
                _index = value;
            }
        }

        #endregion
    }
}
