/*
 * Message-only exception deriving from WaproAdminException, so catching the base type also catches
 * it.
 */
using System;

namespace PELSANIA.RALSAVEL.Administrator
{
  [Serializable]
  public class WaproAdminNotLoggedInException : WaproAdminException
  {
    public WaproAdminNotLoggedInException(String message)
      : base(message)
    {
    }
  }
}
