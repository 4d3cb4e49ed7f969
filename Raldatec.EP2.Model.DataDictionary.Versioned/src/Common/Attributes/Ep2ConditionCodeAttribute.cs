/*
 * Attaches one or more condition-code rules to a property, each guarded by a predicate type and an
 * optional deviation flag set. Every constructor ends in the four-argument one. It checks that the
 * predicate type implements IWhen and creates one instance of it by reflection. The shorter forms
 * fill in the Always predicate, the Mandatory or Optional code and the Any direction.
 * GetConditionCode first asks the predicate about a container instance, then checks the rule's
 * deviations against the active ones, and yields null when either test fails.
 */
using Raldatec.EP2.Model.Common;
using System;

namespace Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public class Ep2ConditionCodeAttribute : Attribute
    {
        private IWhen @when;
        private Enums.Ep2ConditionCode ep2Condition;
        private Enums.Direction direction;
        /// <summary>
        /// Set only in a constructor; None makes the rule independent of the active deviations.
        /// </summary>
        private readonly Deviations deviations;

        /// <summary>
        /// Implementations are created with Activator.CreateInstance, so each needs a parameterless
        /// constructor that can be called that way.
        /// </summary>
        public interface IWhen
        {
            bool DoesApply(Ep2Container instance);
        }

        /// <summary>
        /// Without a predicate type the rule uses Always, so only the deviation check can suppress
        /// it.
        /// </summary>
        public Ep2ConditionCodeAttribute(Enums.Ep2ConditionCode ep2ConditionCode, Enums.Direction direction = Enums.Direction.Any, Deviations deviations = Deviations.None) : this(typeof(Always), ep2ConditionCode, direction, deviations)
        {

        }

        public Ep2ConditionCodeAttribute(Enums.Ep2ConditionCode conditionCode, Deviations deviation) : this(conditionCode, Enums.Direction.Any, deviation)
        {
        }

        /// <summary>
        /// A predicate alone: the element is mandatory whenever the predicate applies.
        /// </summary>
        public Ep2ConditionCodeAttribute(Type when) : this(when, Enums.Ep2ConditionCode.Mandatory)
        {
        }

        /// <summary>
        /// Named form: [Ep2ConditionCode(When = typeof(X), Condition = ..., Direction = ...)].
        /// </summary>
        public Ep2ConditionCodeAttribute() : this(Enums.Ep2ConditionCode.Optional)
        {
        }

        public Type When
        {
            // Returns the runtime type of the predicate instance held, not a stored Type.
            get { return @when.GetType(); }
            // With the named form, the parameterless constructor has already set Always; this
            // replaces it, but without the constructor's IWhen check, so a wrong type fails here
            // on the cast.
            set { @when = (IWhen)Activator.CreateInstance(value); }
        }

        public Enums.Ep2ConditionCode Condition
        {
            get { return ep2Condition; }
            set { ep2Condition = value; }
        }

        public Enums.Direction Direction
        {
            get { return direction; }
            set { direction = value; }
        }

        public Ep2ConditionCodeAttribute(Type iWhen, Enums.Ep2ConditionCode ep2ConditionCode, Deviations deviations) : this(iWhen, ep2ConditionCode, Enums.Direction.Any, deviations)
        {
            
        }

        /// <summary>
        /// Passes the enum's zero value as the deviations.
        /// </summary>
        public Ep2ConditionCodeAttribute(Type when, Enums.Ep2ConditionCode ep2ConditionCode, Enums.Direction direction = Enums.Direction.Any): this(when, ep2ConditionCode, direction, 0)
        {
        }

        public Ep2ConditionCodeAttribute(Type iWhen, Enums.Ep2ConditionCode ep2ConditionCode, Enums.Direction direction, Deviations deviations)
        {
            // Attributes are constructed when reflection reads them, so a bad predicate type
            // throws at that read rather than at declaration.
            if (!typeof(IWhen).IsAssignableFrom(iWhen))
            {
                throw new ArgumentOutOfRangeException($"{iWhen.FullName} does not implement {typeof(IWhen).FullName}");
            }

            @when = (IWhen)Activator.CreateInstance(iWhen);

            ep2Condition = ep2ConditionCode;
            this.direction = direction;
            this.deviations = deviations;
        }

        public Enums.Ep2ConditionCode? GetConditionCode(Ep2Container instance, Deviations activeDeviations)
        {
            if (@when.DoesApply(instance))
            {
                // All flags of the rule must be active: a rule with A|B under active A alone fails
                // HasFlag and yields null.
                if (deviations == Deviations.None || activeDeviations.HasFlag(deviations))
                {
                    return ep2Condition;
                }
            }

            return null;
        }

        public Enums.Direction GetDirection()
        {
            return direction;
        }

        #region "Def. implementations of IWhen interface"

        /// <summary>
        /// Default predicate that applies to every instance, including null.
        /// </summary>
        private class Always : IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                return true;
            }
        }

        #endregion
    }
}
