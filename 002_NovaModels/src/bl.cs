namespace Nova.Models
{
    using System;

    // Par de valores, como Tuple
    public class bl<T1, T2> : Tuple<T1, T2>
    {
        public bl(T1 item1, T2 item2) : base(item1, item2) { }
    }
}
