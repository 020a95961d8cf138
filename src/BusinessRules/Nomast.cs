using System;
using Common.Model;
using DataAccess;

namespace BusinessRules
{
    public class Nomast
    {
        /// <summary>The number series' configuration in force on the date, with the next number it would give.</summary>
        public Number getNoConfig(string nomastId, DateTime date)
        {
            return new NomastDB().getNoConfig(nomastId, date, null);
        }
    }
}
