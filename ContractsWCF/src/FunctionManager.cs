/*
 * Runs a delegate that calls a remote service and turns a WCF communication failure into a false
 * flag instead of an exception. The ActionClausure overloads take an Action with zero to five
 * arguments and only report success. The FunctionClausure overloads take a Func with zero to five
 * arguments and also return its result, or default(TResult) when the call fails. Each overload
 * hands its arguments straight to the delegate, so the caller chooses the service method and the
 * channel. Exceptions that are not CommunicationException or a subtype of it pass through
 * unchanged.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Web.Services;
using System.Web.Services.Protocols;
using SmsService.Entities;
using System.ServiceModel.Description;
using SmsService.ContractsWCF;

namespace SmsService.ContractsWCF
{
    public class FunctionManager
    {
        #region Action clausues

        /// <summary>
        /// Sets success to true only when act returns. A CommunicationObjectFaultedException, or
        /// any other CommunicationException, sets it to false; the subtype is caught first because
        /// the code would not compile in the other order. Any other exception, for example a
        /// TimeoutException, leaves the method with no value assigned to success.
        /// </summary>
        public static void ActionClausure(Action act, out bool success)
        {
            try
            {
                act();
                // Assigned after act, so a throw partway through the call can never leave success
                // set to true.
                success = true;
            }
            catch (CommunicationObjectFaultedException)
            {
                success = false;
            }
            catch (CommunicationException)
            {
                success = false;
            }

        }

        /// <summary>
        /// Works like the parameterless form, with par1 handed to act; for example
        /// ActionClausure(channel.SetConfigMode, true, out ok) calls channel.SetConfigMode(true)
        /// and sets ok to false if that channel has faulted.
        /// </summary>
        public static void ActionClausure<T1>(Action<T1> act, T1 par1, out bool success)
        {
            try
            {
                act(par1);
                success = true;
            }
            catch (CommunicationObjectFaultedException)
            {
                success = false;
            }
            catch (CommunicationException)
            {
                success = false;
            }

        }

        public static void ActionClausure<T1, T2>(Action<T1, T2> act, T1 par1, T2 par2, out bool success)
        {
            try
            {
                act(par1, par2);
                success = true;
            }
            catch (CommunicationObjectFaultedException)
            {
                success = false;
            }
            catch (CommunicationException)
            {
                success = false;
            }

        }

        public static void ActionClausure<T1, T2, T3>(Action<T1, T2, T3> act, T1 par1, T2 par2, T3 par3, out bool success)
        {
            try
            {
                act(par1, par2, par3);
                success = true;
            }
            catch (CommunicationObjectFaultedException)
            {
                success = false;
            }
            catch (CommunicationException)
            {
                success = false;
            }

        }

        public static void ActionClausure<T1, T2, T3, T4>(Action<T1, T2, T3, T4> act, T1 par1, T2 par2, T3 par3, T4 par4, out bool success)
        {
            try
            {
                act(par1, par2, par3, par4);
                success = true;
            }
            catch (CommunicationObjectFaultedException)
            {
                success = false;
            }
            catch (CommunicationException)
            {
                success = false;
            }

        }

        /// <summary>
        /// The overloads differ only in how many arguments they take, and five is the most. A call
        /// that needs more must be wrapped in a lambda that captures the extra values and passed to
        /// a smaller overload.
        /// </summary>
        public static void ActionClausure<T1, T2, T3, T4, T5>(Action<T1, T2, T3, T4, T5> act, T1 par1, T2 par2, T3 par3, T4 par4, T5 par5, out bool success)
        {
            try
            {
                act(par1, par2, par3, par4, par5);
                success = true;
            }
            catch (CommunicationObjectFaultedException)
            {
                success = false;
            }
            catch (CommunicationException)
            {
                success = false;
            }
        }

        #endregion

        #region Funcion Clausures

        /// <summary>
        /// Returns the result of action with success true. On a communication failure it returns
        /// default(TResult) with success false; that is null for reference types such as
        /// List&lt;SmsUser&gt; and 0 for int. A service can also return null or 0 on its own, so
        /// callers must read success, not the return value, to tell the two cases apart.
        /// </summary>
        public static TResult FunctionClausure<TResult>(Func<TResult> action, out bool success)
        {
            try
            {
                TResult result = action();
                // Set only after action has produced a result, so a failed call never reports
                // success.
                success = true;
                return result;
            }
            catch (CommunicationObjectFaultedException)
            {
                success = false;
                return default(TResult);
            }
            catch (CommunicationException)
            {
                success = false;
                return default(TResult);
            }
        }

        /// <summary>
        /// For example FunctionClausure(channel.GetContactListCount, "", out ok) returns the
        /// server's count with ok true, or 0 with ok false when the channel is faulted or cannot be
        /// reached.
        /// </summary>
        public static TResult FunctionClausure<T1, TResult>(Func<T1, TResult> action, T1 par1, out bool success)
        {
            try
            {
                TResult result = action(par1);
                success = true;

                return result;
            }
            catch (CommunicationObjectFaultedException)
            {
                success = false;
                return default(TResult);
            }
            catch (CommunicationException)
            {
                success = false;
                return default(TResult);
            }

        }

        public static TResult FunctionClausure<T1, T2, TResult>(Func<T1, T2, TResult> action, T1 par1, T2 par2, out bool success)
        {
            try
            {
                TResult result = action(par1, par2);
                success = true;
                return result;
            }
            catch (CommunicationObjectFaultedException)
            {
                success = false;
                return default(TResult);
            }
            catch (CommunicationException)
            {
                success = false;
                return default(TResult);
            }

        }

        public static TResult FunctionClausure<T1, T2, T3, TResult>(Func<T1, T2, T3, TResult> action, T1 par1, T2 par2, T3 par3, out bool success)
        {
            try
            {
                TResult result = action(par1, par2, par3);
                success = true;
                return result;
            }
            catch (CommunicationObjectFaultedException)
            {
                success = false;
                return default(TResult);
            }
            catch (CommunicationException)
            {
                success = false;
                return default(TResult);
            }

        }

        public static TResult FunctionClausure<T1, T2, T3, T4, TResult>(Func<T1, T2, T3, T4, TResult> action, T1 par1, T2 par2, T3 par3, T4 par4, out bool success)
        {
            try
            {
                TResult result = action(par1, par2, par3, par4);
                success = true;
                return result;
            }
            catch (CommunicationObjectFaultedException)
            {
                success = false;
                return default(TResult);
            }
            catch (CommunicationException)
            {
                success = false;
                return default(TResult);
            }

        }

        public static TResult FunctionClausure<T1, T2, T3, T4, T5, TResult>(Func<T1, T2, T3, T4, T5, TResult> action, T1 par1, T2 par2, T3 par3, T4 par4, T5 par5, out bool success)
        {
            try
            {
                TResult result = action(par1, par2, par3, par4, par5);
                success = true;
                return result;
            }
            catch (CommunicationObjectFaultedException)
            {
                success = false;
                return default(TResult);
            }
            catch (CommunicationException)
            {
                success = false;
                return default(TResult);
            }

        }

        #endregion
    }
}
