namespace WelbeVel.Modules.Objectives.Config
{
    /// <summary>
    /// A value within Min..Max. A struct, so an unassigned field reads as 0 of 0..0: not complete,
    /// and ProgressValue / Percentage are NaN rather than throwing.
    /// </summary>
    public struct Progress
    {
        private float _min;
        private float _max;
        private float _value;

        public Progress(float min, float max, float value)
        {
            _min = min;
            _max = max;
            _value = 0f;
            Value = value;
        }

        public float Min { get { return _min; } }

        public float Max { get { return _max; } }

        /// <summary>
        /// Kept within Min..Max.
        /// </summary>
        public float Value
        {
            get { return _value; }
            set { _value = value < _min ? _min : value > _max ? _max : value; }
        }

        /// <summary>
        /// Fraction 0..1 of Min..Max.
        /// </summary>
        public float ProgressValue { get { return (_value - _min) / (_max - _min); } }

        /// <summary>
        /// 0..100.
        /// </summary>
        public float Percentage { get { return ProgressValue * 100f; } }
    }
}
