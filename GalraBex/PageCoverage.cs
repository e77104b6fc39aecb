/*
 * Holds a page's coverage value and flags for detection and found text.
 */
namespace GalraBex
{
    public class PageCoverage
    {
        public float coverage = 0;
        public bool detected = false;
        public bool hasText = false;
    }
}
