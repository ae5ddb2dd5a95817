/*
 * Holds a recovery action type and a delay, both settable; the parameterless constructor leaves
 * the type at RecoverAction.None and the delay at zero.
 */
using System;

namespace BrivoMex
{
    public class FailureAction
    {

        private RecoverAction type = RecoverAction.None;
        private int delay = 0;

        public FailureAction() { }

        public FailureAction(RecoverAction actionType, int actionDelay)
        {
            type = actionType;
            delay = actionDelay;
        }

        public RecoverAction Type
        {
            get { return type; }
            set { type = value; }
        }

        public int Delay
        {
            get { return delay; }
            set { delay = value; }
        }
    }
}
