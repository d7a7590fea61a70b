// Stand-in for the app store's billing service, which is not rebuilt: every purchase answers
// unpaid. Only a test's own call to AnswerPaidForTests makes it answer paid.
public static class Store
{
    static bool answerPaid;

    public static void AnswerPaidForTests(bool paid) => answerPaid = paid;

    /// <summary>Asks the store to sell a coin package; true only when it was paid for.</summary>
    public static bool Purchase(int package) => answerPaid;
}
