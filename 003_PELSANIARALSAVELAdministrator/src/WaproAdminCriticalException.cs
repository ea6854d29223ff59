/*
 * Message-only exception deriving from WaproAdminException, so catching the base type also catches
 * it.
 */
using System;

namespace PELSANIA.RALSAVEL.Administrator
{
  [Serializable]
  public class WaproAdminCriticalException : WaproAdminException
  {
    public WaproAdminCriticalException(String message)
      : base(message)
    {
    }
  }
}
