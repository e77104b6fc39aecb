/*
 * Pairs a field name with the barcode types to use for it, starting with QR only; ToString returns
 * the field so list controls display it.
 */
using System.Collections.Generic;
using Vintasoft.Barcode;


namespace GalraBex {
    class BcItem {
        internal List<BarcodeType> Codes { get => codes; set => codes = value; }
        internal string Field => field;

        List<BarcodeType> codes = new List<BarcodeType>();
        string field = "";

        internal BcItem(string field) {
            this.field = field;
            codes.Add(BarcodeType.QR);
        }

        public override string ToString() => field;
    }
}
