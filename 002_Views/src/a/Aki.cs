/*
 * Forwards text to one call and absorbs any exception it raises.
 */
using System;

namespace a
{
    internal class Aki : global::Aaw
    {
        public void tc(string text)
        {
            try
            {
                cls.x(text);
            }
            catch (Exception ex)
            {
                // Each failure is handled here rather than rethrown, so callers of tc never see
                // it.
                cg.x(ex);
                cf.x(an.x(), ex);
            }
        }
    }
}
