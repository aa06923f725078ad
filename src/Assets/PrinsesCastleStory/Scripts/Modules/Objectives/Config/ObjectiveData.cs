using System;

namespace WelbeVel.Modules.Objectives.Config
{
    /// <summary>
    /// An objective of a state, its id and whether it is completed; equal when all three are.
    /// </summary>
    public readonly struct ObjectiveData : IEquatable<ObjectiveData>
    {
        public ObjectiveData(IObjective objective, int id, bool isCompleted)
        {
            Objective = objective;
            ID = id;
            IsCompleted = isCompleted;
        }

        public IObjective Objective { get; }

        public int ID { get; }

        public bool IsCompleted { get; }

        public bool Equals(ObjectiveData other)
        {
            return Objective == other.Objective && ID == other.ID && IsCompleted == other.IsCompleted;
        }

        public override bool Equals(object obj)
        {
            return obj is ObjectiveData && Equals((ObjectiveData)obj);
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(Objective, ID, IsCompleted);
        }
    }
}
