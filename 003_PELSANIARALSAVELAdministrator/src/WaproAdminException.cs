/*
 * Message-only exception; the shared base type of the other WaproAdmin exceptions.
 */
using System;

namespace PELSANIA.RALSAVEL.Administrator
{
  [Serializable]
  public class WaproAdminException : Exception
  {
    public WaproAdminException(String message) : base(message)
    {
    }
  }
}
