/*
 * Supplies ready-made math fragments for the units used in reports, all reached through the single
 * shared object returned by Ins. Every property builds a new fragment each time it is read, so two
 * uses never share nodes. Compound units such as kN/m³ are put together from the simpler unit
 * properties, not from strings.
 */
using System;
using DocumentFormat.OpenXml.Math;
using DocumentFormat.OpenXml.Wordprocessing;

namespace WordReport
{
    public class BeMUnit
    {
        /// <summary>
        /// Created on the first read of Ins and then kept for the rest of the process.
        /// </summary>
        private static BeMUnit m_instance;

        #region mathML

        public IMathArgument m
        {
            get
            {
                return new BeMNormal("m");
            }
        }

        public IMathArgument cm
        {
            get
            {
                return new BeMNormal("cm");
            }
        }

        public IMathArgument mm
        {
            get
            {
                return new BeMNormal("mm");
            }
        }

        public IMathArgument N
        {
            get
            {
                return new BeMNormal("N");
            }
        }

        public IMathArgument kN
        {
            get
            {
                return new BeMNormal("kN");
            }
        }

        /// <summary>
        /// Squared and cubed units wrap the base unit text and the exponent digit in a superscript.
        /// For example, m2 gives "m" raised by "2".
        /// </summary>
        public IMathArgument m2
        {
            get
            {
                return new BeMSuper(new BeMNormal("m"), new BeMNormal("2"));
            }
        }

        public IMathArgument cm2
        {
            get
            {
                return new BeMSuper(new BeMNormal("cm"), new BeMNormal("2"));
            }
        }

        public IMathArgument mm2
        {
            get
            {
                return new BeMSuper(new BeMNormal("mm"), new BeMNormal("2"));
            }
        }

        public IMathArgument m3
        {
            get
            {
                return new BeMSuper(new BeMNormal("m"), new BeMNormal("3"));
            }
        }

        public IMathArgument cm3
        {
            get
            {
                return new BeMSuper(new BeMNormal("cm"), new BeMNormal("3"));
            }
        }

        public IMathArgument mm3
        {
            get
            {
                return new BeMSuper(new BeMNormal("mm"), new BeMNormal("3"));
            }
        }

        public IMathArgument Pa
        {
            get
            {
                return new BeMNormal("Pa");
            }
        }

        public IMathArgument kPa
        {
            get
            {
                return new BeMNormal("kPa");
            }
        }

        /// <summary>
        /// Calls the kN and m3 getters, so the numerator and denominator are new objects each time.
        /// Linear makes the fraction render inline as kN/m³ instead of stacked.
        /// </summary>
        public IMathArgument kNPerm3
        {
            get
            {
                BeMFraction fraction = new BeMFraction(kN, m3);
                fraction.Type = FractionTypeValues.Linear;
                return fraction;
            }
        }

        public IMathArgument kNPerm2
        {
            get
            {
                BeMFraction fraction = new BeMFraction(kN, m2);
                fraction.Type = FractionTypeValues.Linear;

                return fraction;
            }
        }

        /// <summary>
        /// Same pattern with a plain m as the denominator, giving kN/m on one line.
        /// </summary>
        public IMathArgument kNPerm
        {
            get
            {
                BeMFraction fraction = new BeMFraction(kN, m);
                fraction.Type = FractionTypeValues.Linear;

                return fraction;
            }
        }

        #endregion

        /// <summary>
        /// Private, so Ins is the only way to get an object.
        /// </summary>
        private BeMUnit()
        {
        }

        /// <summary>
        /// The first call creates the instance and every later call returns that same object.
        /// </summary>
        public static BeMUnit Ins
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new BeMUnit();
                }
                return m_instance;
            }
        }
    }
}
