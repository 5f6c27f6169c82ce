/*
 * MktGalaxyWeightage holds process-wide integer weights as static fields, and MktGalaxyData's
 * static Loadvalues and Save move ten of them to and from Store under the key Editmktgalaxy as
 * comma-separated text. Save writes h52, tg, twg, tm1g, ty1g, rl2, ann, uVol, tVol and tTO in that
 * order, and Loadvalues reads back the same ten positions, so the two lists must keep the same
 * order. Instances of MktGalaxyData carry flags, a score, three color ints and a font.
 */
using System.Drawing;
using Core;
using System;

namespace Controls {
    public class MktGalaxyData {
        public bool h52 = false;
        public bool l52 = false;
        public bool tg = false;
        public bool tl = false;
        public bool twg = false;
        public bool twl = false;
        public bool tm1g = false;
        public bool tm1l = false;
        public bool ty1g = false;
        public bool ty1l = false;
        public bool rl2 = false;
        public bool sl2 = false;
        public bool ann = false;
        public bool uVol = false;
        public bool sVol = false;
        public bool tVol = false;
        public bool tTO = false;
        public int score = 0;
        public int green;
        public int red;
        public int blue;
        public Font fontsize;

        public static void Loadvalues() {
            var a = Store.Get("Editmktgalaxy");
            // An empty stored value leaves the weights at their current values.
            if (a == "")
                return;
            // Empty entries are discarded, so "5,,4" yields two items and every later value shifts
            // one position; fewer than ten items ends the load with nothing changed.
            var arr = a.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);

            if (arr.Length < 10)
                return;

            int h52, tg, twg, tm1g, ty1g, rl2, ann, uVol, tVol, tTO;
            // A value that fails to parse sets that weight to 0; items after the tenth are
            // ignored.
            int.TryParse(arr[0], out h52);
            int.TryParse(arr[1], out tg);
            int.TryParse(arr[2], out twg);
            int.TryParse(arr[3], out tm1g);
            int.TryParse(arr[4], out ty1g);
            int.TryParse(arr[5], out rl2);
            int.TryParse(arr[6], out ann);
            int.TryParse(arr[7], out uVol);
            int.TryParse(arr[8], out tVol);
            int.TryParse(arr[9], out tTO);

            MktGalaxyWeightage.h52 = h52;
            MktGalaxyWeightage.tg = tg;
            MktGalaxyWeightage.twg = twg;
            MktGalaxyWeightage.tm1g = tm1g;
            MktGalaxyWeightage.ty1g = ty1g;
            MktGalaxyWeightage.rl2 = rl2;
            MktGalaxyWeightage.ann = ann;
            MktGalaxyWeightage.uVol = uVol;
            MktGalaxyWeightage.tVol = tVol;
            MktGalaxyWeightage.tTO = tTO;
        }
        public static void Save() {
            var a = MktGalaxyWeightage.h52.ToString() + "," + MktGalaxyWeightage.tg.ToString()
                + "," + MktGalaxyWeightage.twg.ToString() + "," + MktGalaxyWeightage.tm1g.ToString() + "," + MktGalaxyWeightage.ty1g.ToString()
                + "," + MktGalaxyWeightage.rl2.ToString() + "," + MktGalaxyWeightage.ann.ToString() + "," + MktGalaxyWeightage.uVol.ToString()
                + "," + MktGalaxyWeightage.tVol.ToString() + "," + MktGalaxyWeightage.tTO.ToString();
            // Only these ten fields are stored; l52, tl, twl, tm1l, ty1l, sl2 and every d-prefixed
            // field are neither saved nor loaded.
            Store.Insert("Editmktgalaxy", a);
        }
    }
    public struct MktGalaxyWeightage {
        public static int h52 = 5;
        public static int l52 = 5;
        public static int tg = 4;
        public static int tl = 4;
        public static int twg = 2;
        public static int twl = 2;
        public static int tm1g = 3;
        public static int tm1l = 3;
        public static int ty1g = 4;
        public static int ty1l = 4;
        public static int rl2 = 4;
        public static int sl2 = 4;
        public static int ann = 2;
        public static int uVol = 3;
        public static int tVol = 4;
        public static int tTO = 4;
        /// <summary>
        /// The d-prefixed fields start equal to their plain counterparts and are not touched by
        /// Loadvalues or Save.
        /// </summary>
        public static int dh52 = 5;
        public static int dtg = 4;
        public static int dtwg = 2;
        public static int dtm1g = 3;
        public static int dty1g = 4;
        public static int drl2 = 4;
        public static int dann = 2;
        public static int duVol = 3;
        public static int dtVol = 4;
        public static int dtTO = 4;

    }
}
