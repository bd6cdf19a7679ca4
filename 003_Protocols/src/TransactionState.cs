/*
 * Status of a payment transaction: zero is success and one a transaction not yet completed.
 */
using Google.Protobuf.Reflection;
namespace Protocols
{
    public enum TransactionState {
        /// <summary>
        /// 成功
        /// </summary>
        [OriginalName("Success_transaction")] Success_transaction = 0,
        /// <summary>
        /// 未成功
        /// </summary>
        [OriginalName("New_transaction")] New_transaction = 1,
        /// <summary>
        /// Values 2 to 5 mark the remaining outcomes, named as they stand: cancel, fail, old and
        /// parameter.
        /// </summary>
        [OriginalName("Cancel_transaction")] Cancel_transaction = 2,
        [OriginalName("Fail_transaction")] Fail_transaction = 3,
        [OriginalName("Old_transaction")] Old_transaction = 4,
        [OriginalName("Parameter_transaction")] Parameter_transaction = 5,
      }
 
}
