using Newtonsoft.Json;

namespace ETModel
{
    /// <summary>A charge order on the charge server, saved in Mongo.Admin by its bill number.</summary>
    public class OrderLog
    {
        public string BillNo { get; set; }

        /// <summary>The platform's own order id: the one a web mall built the order with, else the callback's.</summary>
        public string OrderId { get; set; }

        public string Account { get; set; }
        public string Role { get; set; }
        public string Store { get; set; }
        public string Product { get; set; }
        public string Currency { get; set; }
        public string PayMode { get; set; }

        /// <summary>The price in cents the order was built with.</summary>
        public int Price { get; set; }

        /// <summary>A price agreed apart from the product's price, in cents; 0 when there is none.</summary>
        public int DealPrice { get; set; }

        public string GiftType { get; set; }
        public int GiftId { get; set; }
        public string GiftName { get; set; }

        /// <summary>0 registered, 1 paid, 3 failed.</summary>
        public int Status { get; set; }

        public string PaidCurrency { get; set; }
        public int PaidAmount { get; set; }
        public int PayTime { get; set; }

        /// <summary>The callback's further fields, as JSON.</summary>
        public string Maybe { get; set; }

        public int GetPrice() => this.DealPrice > 0 ? this.DealPrice : this.Price;

        [JsonIgnore]
        public bool IsPaid => this.Status == 1;
    }
}
