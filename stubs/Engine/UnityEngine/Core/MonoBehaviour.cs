// Stand-in for the engine's MonoBehaviour: script base with coroutines and Invoke, driven by Runtime's frame loop.
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) => Runtime.StartCoroutine(this, routine);
        public void StopCoroutine(IEnumerator routine) => Runtime.StopCoroutine(this, routine);
        public void StopCoroutine(Coroutine routine) => Runtime.StopCoroutine(this, routine);
        public void StopAllCoroutines() => Runtime.StopAllCoroutines(this);

        public void Invoke(string methodName, float time) => Runtime.AddInvoke(this, methodName, time, -1f);
        public void InvokeRepeating(string methodName, float time, float repeatRate) => Runtime.AddInvoke(this, methodName, time, repeatRate);
        public void CancelInvoke() => Runtime.CancelInvoke(this, null);
        public void CancelInvoke(string methodName) => Runtime.CancelInvoke(this, methodName);
        public bool IsInvoking() => Runtime.IsInvoking(this, null);
        public bool IsInvoking(string methodName) => Runtime.IsInvoking(this, methodName);

        public static void print(object message) => Debug.Log(message);
    }
}
