/*
 * Five independent on/off switches, one per kind of declaration or list.
 */
using System;

namespace LANDERIO.Validatore.Business
{
    public class FlagModel
    {
        public Boolean Emens { get; set; }
        public Boolean PosContributiva { get; set; }
        public Boolean ListaPosPA { get; set; }
        public Boolean PosSportSpet { get; set; }
        public Boolean PosAgri { get; set; }
    }
}
