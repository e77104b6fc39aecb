/*
 * Parses a one-based page number or range, written as "n" or "n-m", and then tests zero-based page
 * indexes against it.
 */
namespace GalraBex {

    internal class RunnerPair {

        private int p1 = -1;
        private int p2 = -1;

        //--------------------------------------------------------------------------
        internal bool SetPair(string text) {

            // Splitting on '-' gives "-3" an empty first part that fails parsing, and gives
            // "1-2-3" three parts, which is rejected; on any false return p1 and p2 may already
            // hold partly parsed or zero values.
            string[] arr = text.Split('-');

            // splitting not ok
            if(arr.Length < 1 || arr.Length > 2)
                return false;

            // get first number
            if(!int.TryParse(arr[0], out p1))
                return false;

            // explicit negative
            if(p1 < 1)
                return false;

            // single number
            if(arr.Length == 1) {

                // A single number such as "4" becomes the range 4 to 4.
                p2 = p1;

            // second number
            } else {

                // get second
                if(!int.TryParse(arr[1], out p2))
                    return false;

                // range backwards
                if(p2 < p1)
                    return false;
            }

            // pages ok
            return true;
        }

        //--------------------------------------------------------------------------
        internal bool Check(int page) {
            // The page is zero-based, so after "3-5" Check(2) is true and Check(5) is false.
            return page+1 >= p1 && page+1 <= p2;
        }
    }
}
