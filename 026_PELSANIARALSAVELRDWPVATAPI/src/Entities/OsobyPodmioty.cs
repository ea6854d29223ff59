/*
 * Provides a list of OsobaPodmiot records with copy and conversion helpers. Every way of filling
 * it copies each element through an OsobaPodmiot constructor rather than storing the given
 * objects.
 */
using PELSANIA.RALSAVEL.RD.Entity;
using PELSANIA.RALSAVEL.RD.WPVAT.API.Extensions;
using PELSANIA.RALSAVEL.RD.WPVAT.API.Interfaces;
using PELSANIA.RALSAVEL.RD.WPVAT.API.RemoteAPI.MFRestAPI.Model;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace PELSANIA.RALSAVEL.RD.WPVAT.API.Entities
{
  [Serializable]
  [DebuggerDisplay("{ToString(),nq}")]
  public class OsobyPodmioty : List<OsobaPodmiot>, IRandomizable
  {
    public OsobyPodmioty()
    {

    }

    public OsobyPodmioty(OsobyPodmioty osobyPodmioy)
    {
      Assign(osobyPodmioy);
    }

    public OsobyPodmioty(List<EntityPerson> entityPeople)
    {
      Assign(entityPeople);
    }

    /// <summary>
    /// Clears first, so Assign replaces the contents rather than appending. A null source leaves
    /// the list empty, but a null element inside it makes the OsobaPodmiot constructor throw.
    /// </summary>
    public void Assign(OsobyPodmioty osobyPodmioy)
    {
      Clear();
      osobyPodmioy?.ForEach(p => Add(new OsobaPodmiot(p)));
    }

    public void Assign(List<EntityPerson> entityPeople)
    {
      Clear();
      entityPeople?.ForEach(p => Add(new OsobaPodmiot(p)));
    }

    public void FillRandom()
    {
      Clear();
      for (int i = 1; i <= Rnd.Integer(1, 10); i++)
      {
        var op = new OsobaPodmiot();
        op.FillRandom();
        Add(op);
      }
    }
    public override string ToString() => this.MembersValues();
  }
}
