using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Utility class to hit test or obtain the reference of visual objects that were subject to the hit test.
    /// </summary>
    /// <typeparam name="T">Type of visual of interest</typeparam>
    public class HitTestHelper<T> where T : class
    {
        #region Non-public Fields

        /// <summary>
        /// These fields hold state for a single query, so one instance must not run two searches at
        /// once, including from a predicate that calls back into it.
        /// </summary>
        private List<T> _Results;
        private Predicate<T> _Condition;
        private bool _FindAll;

        #endregion

        #region Public Methods

        /// <summary>
        /// Finds all D interested visuals by hit testing a point relative to a reference visual target
        /// </summary>
        /// <param name="reference">The reference visual</param>
        /// <param name="position">Hit position</param>
        /// <param name="condition">An optional predicate. If supplied only those that match will be included in the result</param>
        /// <returns>A list that contains the qualifying visuals</returns>
        public List<T> FindAll(Visual reference, Point position, Predicate<T> condition = null)
        {
            _Condition = condition;
            _FindAll = true;
            _Results = new List<T>();
            // HitTest calls back for each visual under the point, topmost first; every one is
            // visited unless the callback stops.
            VisualTreeHelper.HitTest(reference, null, HitTestCallbackMethod, new PointHitTestParameters(position));
            List<T> result = _Results;
            // The reference is released so the instance does not keep visuals alive between calls.
            _Results = null;
            return result;
        }

        /// <summary>
        /// Finds all D interested visuals by hit testing a geometry area relative to a reference visual target
        /// </summary>
        /// <param name="reference">The reference visual</param>
        /// <param name="hitGeometry">Hit geometry</param>
        /// <param name="condition">An optional predicate. If supplied only those that match will be included in the result</param>
        /// <returns>A list that contains the qualifying visuals</returns>
        public List<T> FindAll(Visual reference, Geometry hitGeometry, Predicate<T> condition = null)
        {
            _Condition = condition;
            _FindAll = true;
            _Results = new List<T>();
            VisualTreeHelper.HitTest(reference, null, HitTestCallbackMethod, new GeometryHitTestParameters(hitGeometry));
            List<T> result = _Results;
            _Results = null;
            return result;
        }


        /// <summary>
        /// Finds the first qualifying visual by hit testing a point relative to a reference visual target
        /// </summary>
        /// <param name="reference">The reference visual</param>
        /// <param name="position">Hit position</param>
        /// <param name="condition">An optional predicate. If supplied only those that match will be included in the result</param>
        /// <returns>The first matched visual</returns>
        public T FindOne(Visual reference, Point position, Predicate<T> condition = null)
        {
            _Condition = condition;
            _FindAll = false;
            _Results = new List<T>();
            VisualTreeHelper.HitTest(reference, null, HitTestCallbackMethod, new PointHitTestParameters(position));
            // Returns null when nothing matches, since T is constrained to a class.
            T result = default(T);
            if (_Results.Count > 0)
            {
                result = _Results[0];
            }
            _Results = null;
            return result;
        }

        /// <summary>
        /// Finds the first qualifying visual by hit testing a geometry relative to a reference visual target
        /// </summary>
        /// <param name="reference">The reference visual</param>
        /// <param name="hitGeometry">Hit geometry</param>
        /// <param name="condition">An optional predicate. If supplied only those that match will be included in the result</param>
        /// <returns>The first matched visual</returns>
        public T FindOne(Visual reference, Geometry hitGeometry, Predicate<T> condition = null)
        {
            _Condition = condition;
            _FindAll = false;
            _Results = new List<T>();
            VisualTreeHelper.HitTest(reference, null, HitTestCallbackMethod, new GeometryHitTestParameters(hitGeometry));
            T result = default(T);
            if (_Results.Count > 0)
            {
                result = _Results[0];
            }
            _Results = null;
            return result;
        }

        #endregion

        #region Non-public Methods

        /// <summary>
        /// Visuals that are not a T, or that fail the condition, are skipped and do not stop the
        /// search; in single mode the search stops at the first match.
        /// </summary>
        private HitTestResultBehavior HitTestCallbackMethod(HitTestResult result)
        {
            var visual = result.VisualHit as T;
            if (visual != null)
            {
                if (_Condition == null || _Condition(visual))
                {
                    _Results.Add(visual);
                    if (!_FindAll)
                    {
                        return HitTestResultBehavior.Stop;
                    }
                }
            }
            return HitTestResultBehavior.Continue;
        }

        #endregion
    }
}
