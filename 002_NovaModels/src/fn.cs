/*
 * Four-part key whose items are fixed when it is constructed; the read-only Curp,
 * IdPlanEstudioAsignatura, Matricula and IdCicloEscolar getters simply return Item1 to Item4.
 */
namespace Nova.Models
{
    using System;

    // Clave de cuatro valores, se compara como Tuple
    public class fn<T1, T2, T3, T4> : Tuple<T1, T2, T3, T4>
    {
        public fn(T1 curp, T2 idPlanEstudioAsignatura, T3 matricula, T4 idCicloEscolar) : base(curp, idPlanEstudioAsignatura, matricula, idCicloEscolar) { }

        public T1 Curp { get { return Item1; } }
        public T2 IdPlanEstudioAsignatura { get { return Item2; } }
        public T3 Matricula { get { return Item3; } }
        public T4 IdCicloEscolar { get { return Item4; } }
    }
}
