/*
 * Exposes a read-only date to which a value applies.
 */
using System;

namespace PELSANIA.RALSAVEL.RD.WPVAT.API.Interfaces
{
  interface IPerDay
  {
     DateTime NaDzien { get; }
  }
}
