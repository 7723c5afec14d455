using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;

namespace SFproXSectionPlus
{
    /// <summary>
    /// Class that fills in PartDatas with data from an X-Section xml file.
    /// Example file below.
    /// 
    ///  <sf:xSec spXSec="1.43.22.201.1.72"
    ///                xmlns="http://www.w3.org/2000/svg" xmlns:sf="http://www.pellenix.com/namespaces/SpinFire">
    ///	<sf:xSecPart name="Assb1" TaxonomyPath="//TailAssy/Assb1"spXSecPart="1.109">
    ///		<sf:segment>3.569998 -0.14499 4.625 -0.14499</sf:segment>
    ///		<sf:segment>0.01 -4.981665 0.01 -5.506665</sf:segment>
    ///		<sf:segment>3.56 -5.506665 3.56 -4.981665</sf:segment>
    ///		<sf:segment>4.56 -4.981665 4.56 -5.506665</sf:segment>
    ///	</sf:xSecPart>
    ///	<sf:xSecPart name="Assb2" TaxonomyPath="//TailAssy/Assb2" spXSecPart="1.111">
    ///		<sf:segment>3.56 -0.156665 3.56 -1.331665</sf:segment>
    ///	</sf:xSecPart>
    /// </sf:xSec>
    /// 
    /// 
    /// </summary>
    class XSecPlusManager
    {

        /// <summary>
        /// Set when the file fails to load; reading LastError clears it again.
        /// </summary>
        protected bool m_hasError = false;
        public bool hasError { get { return m_hasError; } }

        protected string m_lastError = String.Empty;
        public string LastError
        {
            // Reading the message resets both the text and hasError, so a second read returns an
            // empty string.
            get
            {
                string retVal = m_lastError;
                m_lastError = "";
                m_hasError = false;
                return retVal;
            }
        }

        protected List<XSecPartData> m_xsectionData = new List<XSecPartData>();
        public int Count { get { return m_xsectionData.Count; } }
        public List<XSecPartData> PartDatas { get { return m_xsectionData; } }

        protected BoundBox2D m_limit = new BoundBox2D();
        public BoundBox2D Limit { get { return m_limit; } }

        /// <summary>
        /// A load failure is only recorded in hasError and LastError; parsing still runs on the
        /// empty document, which then yields no parts.
        /// </summary>
        public XSecPlusManager(string xsectionInfoFile)
        {
            XmlDocument doc = new XmlDocument();
            // With no resolver, external entities and DTDs named in the file are never fetched.
            doc.XmlResolver = null;
            try
            {
                doc.Load(xsectionInfoFile);
            }
            catch (Exception e)
            {
                this.m_lastError = e.Message;
                this.m_hasError = true;
            }
            this.parseXML(doc);
        }

        /// <summary>
        /// Only xSecPart elements with at least one segment become parts. Each segment must hold
        /// four space-separated numbers, and a missing value or bad format throws out of the
        /// constructor.
        /// </summary>
        protected bool parseXML(XmlDocument xsectionDoc)
        {
            XmlNamespaceManager manager_xsection = new XmlNamespaceManager(xsectionDoc.NameTable);
            manager_xsection.AddNamespace("sf", "http://www.pellenix.com/namespaces/SpinFire");

            // The path is relative to the document node, so the root element must be sf:xSec in
            // the SpinFire namespace.
            XmlNodeList xsecPartNodeList = xsectionDoc.SelectNodes("sf:xSec/sf:xSecPart", manager_xsection);
            foreach (XmlNode xsecPartNode in xsecPartNodeList)
            {
                List<Segment> segList = new List<Segment>();

                XmlNodeList segmentNodeList = xsecPartNode.SelectNodes("sf:segment", manager_xsection);
                BoundBox2D partLimit = new BoundBox2D();

                if (segmentNodeList.Count > 0)
                {

                    foreach (XmlNode segmentNode in segmentNodeList)
                    {
                        string[] vals = segmentNode.InnerText.Split(' ');
                        // The file writes dot decimals, so the numbers are read in the invariant
                        // culture whatever the current one is.
                        double x1 = double.Parse(vals[0], CultureInfo.InvariantCulture);
                        double y1 = double.Parse(vals[1], CultureInfo.InvariantCulture);
                        double x2 = double.Parse(vals[2], CultureInfo.InvariantCulture);
                        double y2 = double.Parse(vals[3], CultureInfo.InvariantCulture);

                        // The overall limit grows with every endpoint of every part, while
                        // partLimit covers only this part.
                        this.m_limit.add(x1, y1);
                        this.m_limit.add(x2, y2);

                        partLimit.add(x1, y1);
                        partLimit.add(x2, y2);


                        segList.Add(new Segment(x1, y1, x2, y2));
                    }
                    // A part with segments but no name attribute throws a NullReferenceException
                    // here.
                    string partName = xsecPartNode.Attributes["name"].Value.ToString();
                    m_xsectionData.Add(new XSecPartData(partName, segList, partLimit));
                }
            }

            return true;
        }

        /// <summary>
        /// Indexed by the numeric value of UnitMeasurement, so the order here must match that
        /// enum's member order. Each value is millimetres per length unit; callers divide a
        /// length by it once and an area twice.
        /// </summary>
        static protected double[] s_areaMultiplier =
        {
            1.0, //mm
            25.4, //in
            0.001, //micron
            10.0, //cm
            1000.0, //m
            1000000.0, //km
            0.0000254, //microinch
            0.0254, //mil
            304.8, //ft
            1609344.0 //mile
        };
        /// <summary>
        /// An enum value outside 0..9 throws IndexOutOfRangeException.
        /// </summary>
        public static double AreaUnitMultiplier(UnitMeasurement unit)
        {
            return s_areaMultiplier[(int)unit];
        }
    }
}
