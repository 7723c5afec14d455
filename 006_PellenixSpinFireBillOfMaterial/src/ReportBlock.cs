/*
 * Describes one rectangular element of a printed report page and saves and restores it as an XML
 * element; the element holds a name, an enabled flag, four placement expressions, a pen and a
 * padding. Placement is kept as text in which page names such as pageWidth are replaced by the
 * numbers of the current page area and then evaluated by Calculator, so a block follows the page
 * size. Print and Reset are virtual hooks with empty bodies here. ToXml, FromXml, CloneFields and
 * Dispose are virtual so that subclasses can add their own state. FromXml keeps each current value
 * whenever an element or attribute is missing or does not parse.
 */
#region

using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Color=System.Drawing.Color;
using Font=System.Drawing.Font;

#endregion

namespace Pellenix.SpinFire.BillOfMaterial
{
    /// <summary>
    /// Each instance owns a Pen that Dispose releases, so a block that is no longer needed, whether
    /// created, cloned or loaded, should be disposed.
    /// </summary>
    internal class ReportBlock : IDisposable, ICloneable
    {
        #region protected

        /// <summary>
        /// Uses the name "unknown" and otherwise the same defaults as the named constructor.
        /// </summary>
        protected ReportBlock() : this("unknown")
        {
        }

        /// <summary>
        /// A new block starts disabled (the bool default), with 5 pixels of padding on each side
        /// and a black pen 2 wide. Its position and size expressions stay null until they are set
        /// or read from XML.
        /// </summary>
        public ReportBlock(string name)
        {
            _name = name;
            _padding = new Padding(5, 5, 5, 5);
            _pen = new Pen(Color.Black, 2.0f);
        }

        #endregion

        #region public properties

        internal string Name
        {
            get { return _name; }
        }

        /// <summary>
        /// ReportPage skips a disabled block both when printing and when counting pages.
        /// </summary>
        internal bool Enable
        {
            get { return _enable; }
            set { _enable = value; }
        }

        /// <summary>
        /// These are expressions, not numbers, for example "pageWidth - 200". They are evaluated
        /// against the page area each time CalculateBlockArea runs.
        /// </summary>
        internal string XStringValue
        {
            get { return _xStringValue; }
            set { _xStringValue = value; }
        }

        internal string YStringValue
        {
            get { return _yStringValue; }
            set { _yStringValue = value; }
        }

        internal string HeightStringValue
        {
            get { return _heightStringValue; }
            set { _heightStringValue = value; }
        }

        internal string WidthStringValue
        {
            get { return _widthStringValue; }
            set { _widthStringValue = value; }
        }

        #endregion

        #region public virtual methods

        /// <summary>
        /// Empty here. ReportPage passes the page number, counted from 1, and the page area left
        /// after margins.
        /// </summary>
        internal virtual void Print(Graphics g, int currentPage, Rectangle pageArea)
        {
        }

        /// <summary>
        /// Empty here. ReportPage calls it on every loaded block before it reloads a template for a
        /// new report.
        /// </summary>
        internal virtual void Reset()
        {
        }

        #endregion

        #region protected methods

        /// <summary>
        /// X and Y are offsets from the page area's corner, while Width and Height are used as they
        /// evaluate. Example: with pageArea (50, 60, 800, 1000), X "pageWidth - 200" gives 50 + 600
        /// = 650, Y "pageHeight - 50" gives 60 + 950 = 1010, and width "200" gives 200.
        /// </summary>
        protected Rectangle CalculateBlockArea(Rectangle pageArea)
        {
            var blockArea = new Rectangle
                                {
                                    X = pageArea.X + CalculateStringPattern(_xStringValue, pageArea),
                                    Y = pageArea.Y + CalculateStringPattern(_yStringValue, pageArea),
                                    Width = CalculateStringPattern(_widthStringValue, pageArea),
                                    Height = CalculateStringPattern(_heightStringValue, pageArea)
                                };
            return blockArea;
        }

        /// <summary>
        /// This is plain text substitution, so an expression can mix these names with numbers and
        /// the operators Calculator accepts. For example, "pageWidth / 2" on an area 800 wide
        /// becomes "800 / 2". Values are written with int.ToString.
        /// </summary>
        protected static int CalculateStringPattern(string patternString, Rectangle pageArea)
        {
            var pattern = new StringBuilder(patternString);
            // replace variable name by variable value
            pattern = pattern.Replace("pageLeft", pageArea.Left.ToString());
            pattern = pattern.Replace("pageRight", pageArea.Right.ToString());
            pattern = pattern.Replace("pageTop", pageArea.Top.ToString());
            pattern = pattern.Replace("pageBottom", pageArea.Bottom.ToString());
            pattern = pattern.Replace("pageWidth", pageArea.Width.ToString());
            pattern = pattern.Replace("pageHeight", pageArea.Height.ToString());
            // How the substituted text is parsed, and what comes back for text that cannot be
            // evaluated, is left to Calculator.EvaluateIgnoreErrors.
            return Calculator.EvaluateIgnoreErrors(pattern.ToString());
        }

        #endregion

        #region xml-methods

        /// <summary>
        /// Produces a block element with name and type attributes and the child elements enable,
        /// blockArea, pen and padding. Placement expressions are stored as their raw text.
        /// ReportPage.ParseBlock uses the type attribute to choose the class to create when the
        /// file is read back.
        /// </summary>
        internal virtual XmlElement ToXml(XmlDocument doc)
        {
            XmlElement blockNode = doc.CreateElement(BLOCK);
            blockNode.SetAttribute(NAME, _name);
            // GetType returns the runtime class, so a derived block that calls this base method
            // still records its own type name.
            blockNode.SetAttribute(TYPE, GetType().Name);
            {
                XmlElement enableNode = doc.CreateElement(ENABLE);
                enableNode.SetAttribute(VALUE, _enable.ToString());
                blockNode.AppendChild(enableNode);
            }
            {
                XmlElement blockAreaNode = doc.CreateElement(BLOCK_AREA);
                blockAreaNode.SetAttribute(X, _xStringValue);
                blockAreaNode.SetAttribute(Y, _yStringValue);
                blockAreaNode.SetAttribute(HEIGHT, _heightStringValue);
                blockAreaNode.SetAttribute(WIDTH, _widthStringValue);
                blockNode.AppendChild(blockAreaNode);
            }
            {
                XmlElement penNode = doc.CreateElement(PEN);
                // Color.Name gives the name of a known color, for example "Black", which
                // UpdateColorValue accepts when reading.
                penNode.SetAttribute(COLOR, _pen.Color.Name);
                // float.ToString here and float.Parse in UpdateFloatValue both use the current
                // culture. A width such as 2.5 is read back with the separator it was written with
                // only under the same culture.
                penNode.SetAttribute(WIDTH, _pen.Width.ToString());
                blockNode.AppendChild(penNode);
            }
            {
                XmlElement paddingNode = doc.CreateElement(PADDING);
                paddingNode.SetAttribute(TOP, _padding.Top.ToString());
                paddingNode.SetAttribute(LEFT, _padding.Left.ToString());
                paddingNode.SetAttribute(BOTTOM, _padding.Bottom.ToString());
                paddingNode.SetAttribute(RIGHT, _padding.Right.ToString());
                blockNode.AppendChild(paddingNode);
            }
            return blockNode;
        }

        /// <summary>
        /// Children are matched by element name. Unknown elements are ignored, a missing element
        /// leaves its fields unchanged, and a repeated element is applied again so the last one
        /// wins. Each attribute goes through an Update helper, which returns the current value when
        /// the attribute is absent or invalid.
        /// </summary>
        internal virtual void FromXml(XmlNode blockNode)
        {
            foreach (XmlNode childNode in blockNode)
            {
                switch (childNode.Name)
                {
                    case ENABLE:
                        _enable = UpdateBoolValue(_enable, childNode, VALUE);
                        break;
                    case BLOCK_AREA:
                        _xStringValue = UpdateStringValue(_xStringValue, childNode, X);
                        _yStringValue = UpdateStringValue(_yStringValue, childNode, Y);
                        _heightStringValue = UpdateStringValue(_heightStringValue, childNode, HEIGHT);
                        _widthStringValue = UpdateStringValue(_widthStringValue, childNode, WIDTH);
                        break;
                    case PEN:
                        // The pen is changed in place, so the block keeps owning the same Pen
                        // object.
                        _pen.Color = UpdateColorValue(_pen.Color, childNode, COLOR);
                        _pen.Width = UpdateFloatValue(_pen.Width, childNode, WIDTH);
                        break;
                    case PADDING:
                        // Padding is a struct stored in a field, so its sides can be assigned one
                        // by one here.
                        _padding.Top = UpdateIntValue(_padding.Top, childNode, TOP);
                        _padding.Left = UpdateIntValue(_padding.Left, childNode, LEFT);
                        _padding.Bottom = UpdateIntValue(_padding.Bottom, childNode, BOTTOM);
                        _padding.Right = UpdateIntValue(_padding.Right, childNode, RIGHT);
                        break;
                }
            }
        }

        /// <summary>
        /// For a missing attribute the indexer returns null and .Value throws
        /// NullReferenceException; that exception is caught and the default is returned. bool.Parse
        /// accepts the "True" and "False" that ToXml writes, in any letter case.
        /// </summary>
        protected static bool UpdateBoolValue(bool defaultValue, XmlNode currentNode, string attributeName)
        {
            bool returnValue = defaultValue;
            try
            {
                returnValue = bool.Parse(currentNode.Attributes[attributeName].Value);
            }
            catch (ArgumentNullException)
            {
            }
            catch (FormatException)
            {
            }
            catch (OverflowException)
            {
            }
            catch (NullReferenceException)
            {
            }
            return returnValue;
        }

        /// <summary>
        /// Same pattern as the other helpers: "12" gives 12, while "12.5", "abc" or a value beyond
        /// the Int32 range keeps the default.
        /// </summary>
        protected static int UpdateIntValue(int defaultValue, XmlNode currentNode, string attributeName)
        {
            int returnValue = defaultValue;
            try
            {
                returnValue = Int32.Parse(currentNode.Attributes[attributeName].Value);
            }
            catch (ArgumentNullException)
            {
            }
            catch (FormatException)
            {
            }
            catch (OverflowException)
            {
            }
            catch (NullReferenceException)
            {
            }
            return returnValue;
        }

        protected static float UpdateFloatValue(float defaultValue, XmlNode currentNode, string attributeName)
        {
            float returnValue = defaultValue;
            try
            {
                returnValue = float.Parse(currentNode.Attributes[attributeName].Value);
            }
            catch (ArgumentNullException)
            {
            }
            catch (FormatException)
            {
            }
            catch (OverflowException)
            {
            }
            catch (NullReferenceException)
            {
            }
            return returnValue;
        }

        /// <summary>
        /// Only NullReferenceException is caught, which covers a missing attribute.
        /// </summary>
        protected static Color UpdateColorValue(Color defaultValue, XmlNode currentNode, string attributeName)
        {
            Color returnValue = defaultValue;
            try
            {
                // An unknown color name does not throw: Color.FromName gives a color that is not
                // a known one, and the default is kept.
                Color color = Color.FromName(currentNode.Attributes[attributeName].Value);
                if (color.IsKnownColor) returnValue = color;
            }
            catch (NullReferenceException)
            {
            }
            return returnValue;
        }

        /// <summary>
        /// Any attribute that is present is taken as it stands, even an empty string; only a
        /// missing attribute keeps the default.
        /// </summary>
        protected static string UpdateStringValue(string defaultValue, XmlNode currentNode, string attributeName)
        {
            string returnValue = defaultValue;
            try
            {
                returnValue = currentNode.Attributes[attributeName].Value;
            }
            catch (NullReferenceException)
            {
            }
            return returnValue;
        }

        /// <summary>
        /// Enum.Parse reports a bad name with ArgumentException; the default is kept then.
        /// </summary>
        protected static Enum UpdateEnumValue(Enum defaultValue, XmlNode currentNode, string attributeName)
        {
            Enum returnValue = defaultValue;
            try
            {
                // The enum type comes from the default value. A null default yields null, because
                // GetType then throws a NullReferenceException that is caught. For a
                // StringAlignment default, "Center" parses to that member.
                returnValue = (Enum) Enum.Parse(defaultValue.GetType(), currentNode.Attributes[attributeName].Value);
            }
            catch (ArgumentException)
            {
            }
            catch (FormatException)
            {
            }
            catch (OverflowException)
            {
            }
            catch (NullReferenceException)
            {
            }
            return returnValue;
        }

        #endregion

        #region Cloning

        /// <summary>
        /// Copies every base field onto the block built by Clone, overwriting what its constructor
        /// set. The target's own Pen is disposed before it is replaced with a clone, so the two
        /// blocks do not share a Pen. Padding is rebuilt with the same four sides. The same block
        /// is returned so that overrides can chain onto it.
        /// </summary>
        protected virtual ReportBlock CloneFields(ReportBlock newBlock)
        {
            newBlock._name = _name;
            newBlock._enable = _enable;
            newBlock._xStringValue = _xStringValue;
            newBlock._yStringValue = _yStringValue;
            newBlock._heightStringValue = _heightStringValue;
            newBlock._widthStringValue = _widthStringValue;
            newBlock._pen.Dispose();
            newBlock._pen = (Pen) _pen.Clone();
            newBlock._padding = new Padding(_padding.Left, _padding.Top, _padding.Right, _padding.Bottom);
            return newBlock;
        }

        #endregion

        #region members

        #region xml-const

        /// <summary>
        /// XML element and attribute names. The ones from TEXT onward are not read in this class;
        /// they are protected, so derived classes can reach them.
        /// </summary>
        protected const string BLOCK = "block";
        protected const string NAME = "name";
        protected const string TYPE = "type";

        protected const string ENABLE = "enable";
        protected const string VALUE = "value";

        protected const string BLOCK_AREA = "blockArea";
        protected const string X = "x";
        protected const string Y = "y";
        protected const string HEIGHT = "height";
        protected const string WIDTH = "width";

        protected const string PEN = "pen";
        protected const string COLOR = "color";

        protected const string PADDING = "padding";
        protected const string TOP = "top";
        protected const string LEFT = "left";
        protected const string BOTTOM = "bottom";
        protected const string RIGHT = "right";

        protected const string TEXT = "text";
        protected const string FONT = "font";
        protected const string SIZE = "size";
        protected const string STYLE = "style";

        protected const string BLOCK_FORMAT = "blockFormat";
        protected const string TRIMMING = "trimming";
        protected const string ALIGNMENT = "alignment";
        protected const string LINE_ALIGNMENT = "lineAlignment";

        protected const string IMAGE = "image";
        protected const string PATH = "path";

        protected const string ONLY_ON_FIRST_PAGE = "onlyOnFirstPage";

        protected const string CELL_FONT = "cellFont";
        protected const string CELL_PADDING = "cellPadding";

        protected const string HEADER_FONT = "headerFont";
        protected const string HEADER_HEIGHT = "headerHeight";
        protected const string HORIZONTAL_GRID = "horizontalGrid";
        protected const string OFFSET = "offset";

        #endregion

        /// <summary>
        /// Also the key ReportPage uses in its block dictionary and when it looks up template
        /// entries.
        /// </summary>
        protected string _name;

        protected bool _enable;

        /// <summary>
        /// Raw placement expressions, evaluated only in CalculateBlockArea.
        /// </summary>
        protected string _xStringValue;
        protected string _yStringValue;
        protected string _heightStringValue;
        protected string _widthStringValue;

        /// <summary>
        /// Owned by this block; it is disposed in Dispose, and in CloneFields when it is replaced.
        /// </summary>
        protected Pen _pen;

        protected Padding _padding;

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Releases only the pen here; overrides can release further resources.
        /// </summary>
        public virtual void Dispose()
        {
            _pen.Dispose();
            GC.SuppressFinalize(this);
        }

        #endregion

        /// <summary>
        /// Builds a plain ReportBlock, so a derived class needs its own override to be cloned as
        /// its own type. The copy has its own pen and padding.
        /// </summary>
        public virtual object Clone()
        {
            var newBlock = new ReportBlock(_name);
            return CloneFields(newBlock);
        }
    }
}
