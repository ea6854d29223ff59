/*
 * Contract for objects that fill themselves with random values.
 */
namespace PELSANIA.RALSAVEL.RD.WPVAT.API.Interfaces
{
  public interface IRandomizable
  {
    void FillRandom();
  }
}
