/*
 * Holds one tested field with its text, value, page and area rectangle. It also carries a Y
 * position and a public single flag, which start at 0 and false.
 */
using System.Drawing;

namespace GalraBex
{
    public class TestTriade
    {
        private string testField = "";
        private string testText = "";
        private string testValue = "";
        private RectangleF areaRect = RectangleF.Empty;
        private int page = 0;
        private float y = 0;
        public bool single = false;


        public TestTriade(string field, string text, string value, int p, RectangleF areaRect)
        {
            testField = field;
            testText = text;
            testValue = value;
            page = p;
            this.areaRect = areaRect;
        }

        /// <summary>
        /// Copies field, text, value and area onto a new page. Y and single are not copied and
        /// start at their defaults.
        /// </summary>
        public TestTriade Clone(int page)
        {
            return new TestTriade(TestField, TestText, TestValue, page, areaRect);
        }

        public string TestField
        {
            get { return testField; }
            set { testField = value; }
        }

        public string TestText
        {
            get { return testText; }
            set { testText = value; }
        }

        public string TestValue
        {
            get { return testValue; }
            set { testValue = value; }
        }

        public RectangleF AreaRect
        {
            get { return areaRect; }
            set { areaRect = value; }
        }

        /// <summary>
        /// Read-only after construction. A triade for another page is made with Clone instead.
        /// </summary>
        public int Page
        {
            get { return page; }
        }

        public float Y
        {
            get { return y; }
            set { y = value; }
        }
    }
}
