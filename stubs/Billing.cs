// Stand-in for the store's billing. It answers unpaid: a purchase fails and a restore finds
// nothing. Only a test's own call sets Paid.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Code.Core
{
    public enum IAPState
    {
        Success,
        Failed
    }

    public class IAPManager : MonoBehaviour
    {
        public static bool Paid;

        // Who hears the store's answers, one a product, a frame after the question.
        public static Action<IAPState, string> OnStateChanged;

        private readonly List<string> _charged = new List<string>();

        public static IAPManager Instance { get; private set; }

        private void Awake()
        {
            Instance = this;
        }

        public void Purchase(string productId)
        {
            if (Paid)
            {
                _charged.Add(productId);
            }
            StartCoroutine(Answer(Paid ? IAPState.Success : IAPState.Failed, new[] {productId}));
        }

        public void RestorePurchases()
        {
            StartCoroutine(Answer(IAPState.Success, _charged.ToArray()));
        }

        private static IEnumerator Answer(IAPState state, IEnumerable<string> productIds)
        {
            yield return null;
            foreach (var productId in productIds)
            {
                OnStateChanged?.Invoke(state, productId);
            }
        }
    }
}
