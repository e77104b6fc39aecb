/*
 * Declares column types text, number and date with fixed values 0 to 2.
 */
using Vintasoft.Barcode;

namespace GalraBex
{
    internal enum colType
    {
        text = 0,
        number = 1,
        date = 2
    }
}
