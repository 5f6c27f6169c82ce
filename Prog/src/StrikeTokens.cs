/*
 * Holds a settable pair of call and put token numbers.
 */
namespace Prog {
  internal class StrikeTokens {
    public int CallToken { get; set; }
    public int PutToken { get; set; }
    public StrikeTokens(int callToken, int putToken) {
      CallToken = callToken;
      PutToken = putToken;
    }
  }
}
