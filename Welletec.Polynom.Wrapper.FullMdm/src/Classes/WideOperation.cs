using System;
using System.Collections.Generic;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    /// <summary>
    /// An operation over several objects: the assignments handed to it are kept and carried out
    /// together by <see cref="Run"/>, in the order they were handed over.
    /// </summary>
    internal class WideOperation : IWideOperation
    {
        private readonly List<Action> _actions = new List<Action>();

        public void Add(Action action)
        {
            _actions.Add(action);
        }

        public void Run()
        {
            // The list is emptied first, so an assignment that fails is not carried out again by
            // the next Run.
            var actions = _actions.ToArray();
            _actions.Clear();
            foreach (var action in actions)
            {
                action();
            }
        }
    }
}
