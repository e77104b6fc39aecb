/*
 * Declares enums for template positions and split options: pages, text or condition.
 */
namespace GalraBex
{
    public enum TemplatePosition { near, center, far };
    public enum SplitOption { pages, text, condition}
}
