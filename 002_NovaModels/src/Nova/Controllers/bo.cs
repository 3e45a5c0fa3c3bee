namespace Nova.Controllers
{
    using System;

    // Par de valores, como Tuple
    public class bo<T1, T2> : Tuple<T1, T2>
    {
        public bo(T1 item1, T2 item2) : base(item1, item2) { }
    }
}
