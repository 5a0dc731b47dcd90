/*
 * Event arguments that carry an input value, fixed at construction and read-only, together with a
 * settable ReturnObj, so a handler can pass a result back through the same object.
 */
using System;

namespace CommonRegister.Models
{
    class VMArg<T1, T2> : EventArgs
    {
        private readonly T1 _ParaObj = default(T1);
        public T1 ParaObj
        {
            get
            {
                return this._ParaObj;
            }

        }

        private T2 _ReturnObj = default(T2);
        public T2 ReturnObj
        {
            get
            {
                return this._ReturnObj;
            }
            set
            {
                this._ReturnObj = value;
            }
        }

        public VMArg(T1 para)
        {
            this._ParaObj = para;
        }

    }
}
