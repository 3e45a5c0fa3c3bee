namespace Nova.Models
{
    using System;

    // Un valor, como Tuple
    public class cb<T1> : Tuple<T1>
    {
        public cb(T1 item1) : base(item1) { }
    }
}
