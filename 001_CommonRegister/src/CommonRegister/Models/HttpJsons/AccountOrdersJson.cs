/*
 * Data classes for the account orders response: AccountOrdersResponseData wraps an array of
 * ProductOrderInfo, and each order carries two order ids, an amount, a currency, a status, a
 * creation time and a goods name. Every backing field starts non-null or zero (an empty array,
 * empty strings, zeros), so an object whose values are never filled still reads as empty rather
 * than null, unless a setter is given null.
 */
using System;
using CommonRegister;

namespace CommonRegister.Models.HttpJsons
{
    public class AccountOrdersResponseData
    {
        /// <summary>
        /// Starts as an empty array, so a response with no orders can be looped over without a null
        /// check.
        /// </summary>
        ProductOrderInfo[] _orders = new ProductOrderInfo[0];
        public ProductOrderInfo[] orders
        {
            get
            {
                return this._orders;
            }
            set
            {
                this._orders = value;
            }
        }
    }

    public class ProductOrderInfo
    {
        string _platform_oid = String.Empty;
        public string platform_oid
        {
            get
            {
                return this._platform_oid;
            }
            set
            {
                this._platform_oid = value;
            }
        }

        string _custom_oid = String.Empty;
        public string custom_oid
        {
            get
            {
                return this._custom_oid;
            }
            set
            {
                this._custom_oid = value;
            }
        }

        /// <summary>
        /// Single precision cannot hold most decimal fractions exactly, which is why FormatAmount
        /// rounds the value to two places for display.
        /// </summary>
        float _amount = 0.00f;
        public float amount
        {
            get
            {
                return this._amount;
            }
            set
            {
                this._amount = value;
            }
        }

        string _currency = String.Empty;
        public string currency
        {
            get
            {
                return this._currency;
            }
            set
            {
                this._currency = value;
            }
        }

        int _status = 0;
        public int status
        {
            get
            {
                return this._status;
            }
            set
            {
                this._status = value;
            }
        }

        int _create_time = 0;
        public int create_time
        {
            get
            {
                return this._create_time;
            }
            set
            {
                this._create_time = value;
            }
        }

        string _goods_name = String.Empty;
        public string goods_name
        {
            get
            {
                return this._goods_name;
            }
            set
            {
                this._goods_name = value;
            }
        }

        /// <summary>
        /// Two fixed decimals, then the currency in parentheses: for example, amount 12.5 with
        /// currency "USD" gives "12.50(USD)". The current culture chooses the decimal separator.
        /// </summary>
        public string FormatAmount
        {
            get
            {
                return String.Format("{0:0.00}({1})", this.amount, this.currency);
            }
        }
    }
}
