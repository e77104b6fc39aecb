/*
 * Extends SbcArea with a fixed integer id and three per-area settings: an invert flag, a
 * string-to-string map and a stamp string. The id is set only by a constructor and has no setter.
 */
using System.Collections.Generic;
using System.Xml;

namespace GalraBex {
    //--------------------------------------------------------------------------
    public class RunnerArea : SbcArea {

        private int id = -1;
        private bool invert = false;
        /// <summary>
        /// The setter replaces the whole dictionary with the caller's instance, so later changes
        /// made through either reference are seen by both; null is not rejected.
        /// </summary>
        private Dictionary<string, string> layoutValues = new Dictionary<string, string>();
        private string stampValue = "";

        //----------------------------------------------------------------------
        // constructor
        public RunnerArea(int id) : base() {
            this.id = id;
        }

        //----------------------------------------------------------------------
        // constructor
        public RunnerArea(XmlElement area, int id) : base(area) {
            this.id = id;
        }

        //----------------------------------------------------------------------
        public int Id {
            get { return id; }
        }

        //----------------------------------------------------------------------
        public bool Invert {
            get { return invert; }
            set { invert = value; }
        }

        //----------------------------------------------------------------------
        public Dictionary<string, string> LayoutValues {
            get { return layoutValues; }
            set { layoutValues = value; }
        }

        //----------------------------------------------------------------------
        public string StampValue {
            get { return stampValue; }
            set { stampValue = value; }
        }
    }
}
