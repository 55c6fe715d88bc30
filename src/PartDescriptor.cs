/*
 * Bundles a part with its optional intro and outro transitions, a precalculation flag and an end
 * time.
 */
using System;

namespace ASM2011_demo
{
    class PartDescriptor
    {
        public Part part;
        public bool useTransition;
        public Transition intro;
        public Transition outro;
        public bool requirePreCalc;
        public TimeSpan endTime;
    }
}
