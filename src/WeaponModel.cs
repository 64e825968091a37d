/*
 * Holds weapon data: a Weapon carries an id, name, description and an array of Attributes, whose
 * text its ToString appends below its own. Attributes values are set through constructors or the +
 * operator and read through read-only properties.
 */
using UnityEngine;

public class WeaponModel {
    public class Weapon
    {
        public string id;
        public string name;
        public string description;
        public Attributes[] weaponAtributes;

        public override string ToString()
        {
            // Joins the Attributes entries with newlines, so each one's multi-line text follows
            // the one before it.
            string s = "ID : " + id + "\n" + "Name : " + name + "\n" + "Description : "+ description + "\n"+ string.Join<Attributes>("\n", weaponAtributes)+ "\n";
            return s;
        }
    }

    public class Attributes
    {
        float zoom, range, fireRate, clipSize;
        int price;

        public float ZOOM { get { return zoom; } }
        public float RANGE { get { return range; } }
        public float FIRERATE { get { return fireRate; } }
        public float CLIPSIZE { get { return clipSize; } }
        public int PRICE { get { return price; } }

        public override string ToString()
        {
            return "Zoom : " + zoom + "\n" + "Range : " + range + "\n" + "Fire Rate : " + fireRate + "\n" + "Clip Size : " + clipSize + "\n" + "Price : " + price;
        }

        public Attributes()
        {}

        /// <summary>
        /// Every parameter has a default, but a call with no arguments binds to the parameterless
        /// constructor above; either way all values start at zero.
        /// </summary>
        public Attributes (float zoom = 0, float range = 0, float fireRate = 0, float clipSize = 0, int price = 0)
        {
            this.zoom = zoom;
            this.range = range;
            this.fireRate = fireRate;
            this.clipSize = clipSize;
            this.price = price;
        }

        /// <summary>
        /// Builds a new object, leaving both operands unchanged; for example, prices 100 and 50
        /// give 150.
        /// </summary>
        public static Attributes operator +(Attributes b, Attributes c)
        {
            return new Attributes
            {
                zoom = b.zoom + c.zoom,
                clipSize = b.clipSize + c.clipSize,
                price = b.price + c.price
            };
        }
    }
}
