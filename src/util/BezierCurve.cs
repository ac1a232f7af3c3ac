/*
 * Moves a point along a Bézier-style curve built from control points, either by repeated per-step
 * interpolation or by a time parameter. The Create… factories build the control points, optionally
 * a tent-shaped arc between a start and an end, and store them with a mode. GetPoint is then
 * called once per step and dispatches to a recursive reducer for that mode. It also remembers the
 * last result, both to detect the end and to hold position while stopped. The Do… helpers prepend
 * the MonoBehaviour's current position, build a curve and start the BezierMove coroutine, which
 * writes each step's point into the transform until it sits on the last control point.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

namespace util
{
    /// <summary>
    /// Instances come only from the Create… factories because the constructor is private. points
    /// holds the control points, and in 插值 mode it is rewritten in place on every GetPoint. oldPos
    /// keeps the last returned position and starts at Vector3.zero.
    /// </summary>
    public class BezierCurve
    {
        /// <summary>
        /// 路径点
        /// </summary>
        private Vector3[] points;
        /// <summary>
        /// 上一帧位置
        /// </summary>
        private Vector3 oldPos;
        /// <summary>
        /// 运动模式
        /// </summary>
        public enum MotionModel
        {
            /// <summary>
            /// Used by CreateUniform: the position is the curve at t = MoveTime / TotalTime, so the
            /// run ends once TotalTime seconds of unpaused GetPoint calls have accumulated.
            /// </summary>
            匀速,
            /// <summary>
            /// Used by CreateLerp: each step moves every control point a fraction Time.deltaTime *
            /// Speed toward its successor, so the run has no fixed duration and ends when the
            /// points have collapsed onto the last one.
            /// </summary>
            插值
        }
        /// <summary>
        /// 每秒运动速度
        /// </summary>
        public float Speed { get; private set; }
        /// <summary>
        /// 匀速运动完成的总时间
        /// </summary>
        public float TotalTime { get; private set; }
        /// <summary>
        /// 贝塞尔曲线阶  
        /// </summary>
        public int Rank { get; private set; }
        /// <summary>
        /// 模式
        /// </summary>
        public MotionModel Model { get; private set; }
        /// <summary>
        /// 运动时间
        /// </summary>
        public float MoveTime { get; private set; }
        /// <summary>
        /// 是否停止
        /// </summary>
        public bool IsStop { get; set; }
        /// <summary>
        /// 是否已经结束
        /// </summary>
        public bool IsOver { get; private set; }


        private BezierCurve() { }
        /// <summary>
        /// 创建插值贝塞尔曲线
        /// </summary>
        /// <param name="start">起始点</param>
        /// <param name="end">终点</param>
        /// <param name="_speed">速度</param>
        public static BezierCurve CreateLerp(Vector3 start, Vector3 end, float _speed = 1f)
        {
            // Defaults to one middle control point raised along world up, giving a single arc from
            // start to end.
            return CreateLerp(start, end, Vector3.up, 2, _speed);
        }
        /// <summary>
        /// 创建插值贝塞尔曲线
        /// </summary>
        /// <param name="start">起始点</param>
        /// <param name="end">终点</param>
        /// <param name="direction">曲线弯曲的方向</param>
        /// <param name="rank">贝塞尔曲线阶</param>
        /// <param name="_speed">速度</param>
        public static BezierCurve CreateLerp(Vector3 start, Vector3 end, Vector3 direction, int rank = 1, float _speed = 1f)
        {
            // 点数至少为2
            if (rank < 1) rank = 1;

            // Holds rank + 1 control points; with rank 1 the loop below is skipped and the curve
            // is the straight segment from start to end.
            Vector3[] _points = new Vector3[rank + 1];

            float distance = Vector3.Distance(start, end);
            float rankF = rank;

            _points[0] = start;
            // Each inner point sits at fraction i/rank along start→end and is pushed along
            // direction by distance times the smaller of i/rank and 1−i/rank, a tent that peaks
            // mid-way. Example: start (0,0,0), end (4,0,0), up and rank 2 give the single point
            // (2,0,0) + up·4·0.5 = (2,2,0). A zero direction gives no offset.
            for (int i = 1; i < _points.Length - 1; i++)
            {
                //贝塞尔曲线按照抛物线曲线返回
                _points[i] = start * (rankF - i) / rankF + end * i / rank + direction.normalized * distance * Mathf.Min(i / rankF, (rankF - i) / rankF);
            }
            _points[_points.Length - 1] = end;

            return CreateLerp(_points, _speed);
        }
        /// <summary>
        /// 创建插值贝塞尔曲线
        /// </summary>
        /// <param name="_points">路径点</param>
        /// <param name="_speed">速度</param>
        public static BezierCurve CreateLerp(Vector3[] _points, float _speed = 1f)
        {
            // The array is stored by reference, not copied, and 插值 mode overwrites its inner
            // entries each step, so a caller's array changes as the curve runs; the last entry is
            // never written. A null array throws here on Length.
            return new BezierCurve
            {
                points = _points,
                Speed = _speed,
                Rank = _points.Length - 1,
                Model = MotionModel.插值,
                MoveTime = 0f
            };
        }
        /// <summary>
        /// 创建匀速贝塞尔曲线
        /// </summary>
        /// <param name="start">起始点</param>
        /// <param name="end">终点</param>
        /// <param name="_totalTime">匀速运动完成的总时间</param>
        public static BezierCurve CreateUniform(Vector3 start, Vector3 end, float _totalTime = 1f)
        {
            return CreateUniform(start, end, Vector3.up, 2, _totalTime);
        }
        /// <summary>
        /// 创建匀速贝塞尔曲线
        /// </summary>
        /// <param name="start">起始点</param>
        /// <param name="end">终点</param>
        /// <param name="direction">曲线弯曲的方向</param>
        /// <param name="rank">贝塞尔曲线阶</param>
        /// <param name="_totalTime">匀速运动完成的总时间</param>
        public static BezierCurve CreateUniform(Vector3 start, Vector3 end, Vector3 direction, int rank = 1, float _totalTime = 1f)
        {
            // 点数至少为2
            if (rank < 1) rank = 1;

            Vector3[] _points = new Vector3[rank + 1];

            float distance = Vector3.Distance(start, end);
            float rankF = rank;

            _points[0] = start;
            // Same control-point construction as the matching CreateLerp overload.
            for (int i = 1; i < _points.Length - 1; i++)
            {
                //贝塞尔曲线按照抛物线曲线返回
                _points[i] = start * (rankF - i) / rankF + end * i / rank + direction.normalized * distance * Mathf.Min(i / rankF, (rankF - i) / rankF);
            }
            _points[_points.Length - 1] = end;

            return CreateUniform(_points, _totalTime);
        }
        /// <summary>
        /// 创建匀速贝塞尔曲线
        /// </summary>
        /// <param name="_totalTime">匀速运动完成的总时间</param>
        public static BezierCurve CreateUniform(Vector3[] _points, float _totalTime)
        {
            // A non-positive time becomes 1 second, so the MoveTime / TotalTime division in
            // GetUniformPoint never divides by zero or runs backwards.
            if (_totalTime <= 0) _totalTime = 1f;
            // Also stored by reference, but GetPoint evaluates a copy in this mode, so these
            // points stay fixed.
            return new BezierCurve
            {
                points = _points,
                TotalTime = _totalTime,
                Rank = _points.Length - 1,
                Model = MotionModel.匀速,
                MoveTime = 0f
            };
        }
        /// <summary>
        /// 插值贝塞尔曲线运动
        /// </summary>
        public static void DoLerpMotion(MonoBehaviour _this, Vector3 target, Vector3 direction, int rank = 1, float _speed = 1f)
        {
            // The curve starts from wherever the transform is now. The curve object is not
            // returned, so nothing outside BezierMove can set its IsStop.
            BezierCurve bezier = CreateLerp(_this.transform.position, target, direction, rank, _speed);
            // The coroutine runs on _this, so it ends if that component is destroyed or its object
            // deactivated.
            _this.StartCoroutine(BezierMove(_this, bezier));
        }
        /// <summary>
        /// 匀速贝塞尔曲线运动
        /// </summary>
        public static void DoUniformMotion(MonoBehaviour _this, Vector3 target, Vector3 direction, int rank = 1, float _totalTime = 1f)
        {
            BezierCurve bezier = CreateUniform(_this.transform.position, target, direction, rank, _totalTime);
            _this.StartCoroutine(BezierMove(_this, bezier));
        }
        /// <summary>
        /// 插值贝塞尔曲线运动
        /// </summary>
        public static void DoLerpMotion(MonoBehaviour _this, Transform[] points, float Speed = 1f)
        {
            // One slot more than the given points: index 0 is the current position, so the curve's
            // rank equals points.Length. An empty array yields a single point and the motion ends
            // at once.
            Vector3[] _points = new Vector3[points.Length + 1];
            _points[0] = _this.transform.position;

            for (int i = 0; i < points.Length; i++)
            {
                // Positions are read once here, so later movement of these transforms doesn't
                // affect the path.
                _points[i + 1] = points[i].position;
            }

            var bezier = CreateLerp(_points, Speed);
            _this.StartCoroutine(BezierMove(_this, bezier));
        }
        /// <summary>
        /// 插值贝塞尔曲线运动
        /// </summary>
        public static void DoLerpMotion(MonoBehaviour _this, Vector3[] points, float Speed = 1f)
        {
            // Same as the Transform overload, but the vectors are copied directly.
            Vector3[] _points = new Vector3[points.Length + 1];
            _points[0] = _this.transform.position;

            for (int i = 0; i < points.Length; i++)
            {
                _points[i + 1] = points[i];
            }

            var bezier = CreateLerp(_points, Speed);
            _this.StartCoroutine(BezierMove(_this, bezier));
        }
        /// <summary>
        /// 匀速贝塞尔曲线运动
        /// </summary>
        public static void DoUniformMotion(MonoBehaviour _this, Transform[] points, float _totalTime = 1f)
        {
            // Prepends the current position the same way, but the motion is timed: the whole path
            // takes _totalTime seconds whatever its length.
            Vector3[] _points = new Vector3[points.Length + 1];
            _points[0] = _this.transform.position;

            for (int i = 0; i < points.Length; i++)
            {
                _points[i + 1] = points[i].position;
            }

            var bezier = CreateUniform(_points, _totalTime);
            _this.StartCoroutine(BezierMove(_this, bezier));
        }
        /// <summary>
        /// 匀速贝塞尔曲线运动
        /// </summary>
        public static void DoUniformMotion(MonoBehaviour _this, Vector3[] points, float _totalTime = 1f)
        {
            Vector3[] _points = new Vector3[points.Length + 1];
            _points[0] = _this.transform.position;

            for (int i = 0; i < points.Length; i++)
            {
                _points[i + 1] = points[i];
            }

            var bezier = CreateUniform(_points, _totalTime);
            _this.StartCoroutine(BezierMove(_this, bezier));
        }

        /// <summary>
        /// 协同程序
        /// </summary>
        static IEnumerator BezierMove(MonoBehaviour _this, BezierCurve bezier)
        {
            bool isLoop = true;

            while (isLoop)
            {
                // Neither reducer rewrites the last control point, so END is the same on every
                // iteration.
                Vector3 END = bezier.points[bezier.points.Length - 1];
                // This is checked before moving, so the loop still runs one more step and one more
                // yield after the transform reaches END. Unity's Vector3 == is approximate, so a
                // position within a tiny distance also counts.
                if (_this.transform.position == END) isLoop = false;

                // While stopped, the transform is pinned back to the last computed position each
                // step, overriding any other movement.
                if (!bezier.IsStop)
                {
                    _this.transform.position = bezier.GetPoint();
                }
                else _this.transform.position = bezier.oldPos;

                // Steps once per physics step rather than once per rendered frame.
                yield return new WaitForFixedUpdate();
            }
        }
        /// <summary>
        /// 插值贝塞尔曲线漫步
        /// </summary>
        /// <param name="_points">点数数组</param>
        /// <param name="_speed">速度</param>
        static Vector3 GetLerpPoint(Vector3[] _points, float _speed = 1f)
        {
            try
            {
                // 点的数量仅剩1时，直接返回点坐标
                if (_points.Length == 1) return _points[0];

                // Each recursion level works on one point fewer, so n points give the result after
                // n−1 levels, de Casteljau style.
                Vector3[] lastPoints = new Vector3[_points.Length - 1];

                // Point i moves toward point i+1 by Time.deltaTime * _speed, which Vector3.Lerp
                // clamps to [0,1]; for example, deltaTime 0.02 and speed 1 close 2% of each gap
                // per step. Gaps under 0.05 snap shut so the points actually reach the end. Writes
                // go into _points itself, so at the top level the stored control points advance
                // and the motion carries over between calls.
                for (int i = 0; i < _points.Length - 1; i++)
                {
                    // 根据delta_Time运动匀速运动（在lerp里，t值在[0,1]）
                    // 这里为了防止距离太近引起抖动，采用了近到瞬间到达
                    if (Vector3.Distance(_points[i], _points[i + 1]) < 0.05f)
                        _points[i] = _points[i + 1];
                    else
                        _points[i] = Vector3.Lerp(_points[i], _points[i + 1], Time.deltaTime * _speed);

                    // 线性插值运动，每一帧取两点，在两点之间取一点，以这样的步骤迭代下去（杨辉三角的思想）
                    lastPoints[i] = _points[i];
                }
                // lastPoints holds the first n−1 updated points; the last point is never moved,
                // only followed.
                return GetLerpPoint(lastPoints, _speed);
            }
            catch
            {
                // Any failure inside, such as a null array or an empty one (new Vector3[-1]),
                // surfaces as this generic Exception, and the original exception is dropped.
                throw new Exception("空指针！");
            }
        }
        /// <summary>
        /// 匀速贝塞尔曲线漫步
        /// </summary>
        /// <param name="_points">点数数组</param>
        /// <param name="_overTime">已运动时间</param>
        /// <param name="_totalTime">匀速运动完成的总时间</param>
        static Vector3 GetUniformPoint(Vector3[] _points, float _overTime, float _totalTime)
        {
            try
            {
                // 点的数量仅剩1时，直接返回点坐标
                if (_points.Length == 1) return _points[0];

                Vector3[] lastPoints = new Vector3[_points.Length - 1];

                // Standard de Casteljau step at t = _overTime / _totalTime. Example: (0,0,0),
                // (2,2,0), (4,0,0) at t 0.5 reduce to (1,1,0) and (3,1,0), then to (2,1,0). Once
                // _overTime reaches _totalTime every point takes its successor, so the result is
                // exactly the last control point.
                for (int i = 0; i < _points.Length - 1; i++)
                {
                    // 匀速运动，到点立即到达（在lerp里，t值在[0,1]）  
                    if (_overTime >= _totalTime)
                        _points[i] = _points[i + 1];
                    else
                        _points[i] = _points[i] + (_points[i + 1] - _points[i]) * _overTime / _totalTime;

                    // 线性插值运动，每一帧取两点，在两点之间取一点，以这样的步骤迭代下去（杨辉三角的思想）
                    lastPoints[i] = _points[i];
                }

                // The same time values are passed down, so every level uses the same t.
                return GetUniformPoint(lastPoints, _overTime, _totalTime);
            }
            catch
            {
                // As in GetLerpPoint, any exception becomes this generic one.
                throw new Exception("空指针！");
            }
        }
        /// <summary>
        /// 获取此帧瞬时所有时间点
        /// </summary>
        public Vector3 GetPoint()
        {
            // While stopped nothing advances and MoveTime isn't increased, so a pause doesn't eat
            // into TotalTime. Before the first step this returns Vector3.zero.
            if (IsStop) return oldPos;

            // MoveTime accumulates on every unpaused call in both modes but is only read by 匀速.
            MoveTime += Time.deltaTime;
            if (Model == MotionModel.插值)
            {
                // Passes the stored array itself, so this call permanently advances the control
                // points.
                Vector3 Pos = GetLerpPoint(points, Speed);

                // IsOver turns true when two successive calls give the same position (approximate
                // Vector3 ==), meaning the motion has stopped changing. oldPos is updated only
                // when the position moved.
                if (oldPos == Pos) IsOver = true;
                else
                {
                    IsOver = false;
                    oldPos = Pos;
                }

                return Pos;
            }
            else if (Model == MotionModel.匀速)
            {
                // Copied first because GetUniformPoint overwrites its input, and this mode must
                // re-evaluate the original control points every step.
                Vector3[] _points = new Vector3[points.Length];
                for (int i = 0; i < _points.Length; i++) _points[i] = points[i];

                Vector3 Pos = GetUniformPoint(_points, MoveTime, TotalTime);

                if (oldPos == Pos) IsOver = true;
                else
                {
                    IsOver = false;
                    oldPos = Pos;
                }

                return Pos;
            }

            // Only reached for a Model value outside the two enum members; it returns the first
            // control point.
            return points[0];
        }
    }
}
