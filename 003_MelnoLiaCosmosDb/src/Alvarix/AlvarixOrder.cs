/*
 * A Cosmos order document partitioned by shop number, serialisable to JSON and to XML. Date
 * properties are ignored by XML and exposed instead through JSON-ignored wrapper properties.
 * UpdateStatsAndTotals refreshes each product first and then derives file, item and money totals
 * from the products. It then collapses the per-file transfer states into one order-level state and
 * decides whether the order is ready to download.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace MelnoLia.CosmosDb.Alvarix
{
    public class AlvarixOrder
        : CosmosDocument
    {
        [XmlIgnore]
        public override string PartitionKey => ShopNumber;

        public string ShopNumber { get; set; }
        public string OrderNumber { get; set; }
        public string HardwareId { get; set; }
        public AlvarixBrand Brand { get; set; }

        [XmlIgnore]
        [JsonIgnore]
        public string FullOrderNumber => ShopNumber + "-" + OrderNumber;

        [XmlIgnore]
        public DateTimeOffset OrderDate { get; set; }

        /// <summary>
        /// The XML-only view of OrderDate; setting it writes back through to OrderDate.
        /// </summary>
        [JsonIgnore][XmlElement(nameof(OrderDate))]
        public XmlDateTimeOffset XmlOrderDate { get => new XmlDateTimeOffset(OrderDate); set => OrderDate = value.Value; }

        /// <summary>
        /// An output-only XML element showing OrderDate as local time. The setter ignores its
        /// value.
        /// </summary>
        [JsonIgnore][XmlElement("OrderLocalDate")]
        public XmlLocalDateTime XmlOrderLocalDate { get => new XmlLocalDateTime(OrderDate); set { /* do nothing. "set" prevents automatic deserialization. */ } }

        public string Comments { get; set; }
        public string Language { get; set; }

        public CustomerData Customer { get; set; }
        public SalesChannel SalesChannel { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        public PaymentMethod PaymentMethod { get; set; } = PaymentMethod.Online;

        public decimal BaseChargeValue { get; set; }
        public string BaseChargeTitle { get; set; }

        public string PaymentProvider { get; set; }
        public string PaymentSessionId { get; set; }
        public string PaymentSessionCreateDate { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        public DeliveryMethod DeliveryMethod { get; set; } = DeliveryMethod.InStorePickup;
        public string DeliveryProvider { get; set; }

        public decimal DeliveryCost { get; set; }
        public ParcelPoint DeliveryParcelPoint { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        public PaymentStatus PaymentStatus { get; set; } = PaymentStatus.NotPaid;

        [JsonConverter(typeof(StringEnumConverter))]
        public TransferStatus TransferStatus { get; set; } = TransferStatus.None;

        public int FilesCount { get; set; }
        public long FilesSize { get; set; }
        public int ItemsCount { get; set; }
        public int ProductsCount { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        public OrderStatus OrderStatus { get; set; } = OrderStatus.Prepare;

        public decimal ProductsValue { get; set; }
        public decimal TotalValue { get; set; }
        public decimal TotalValueExcludingVat { get; set; }
        public decimal TotalVatValue { get; set; }
        public decimal? VatRate { get; set; }

        public decimal TotalValueWithoutDiscount { get; set; }
        public decimal DiscountValue { get; set; }
        public Coupon Coupon { get; set; }

        /// <summary>
        /// Both lists start out empty rather than null, which GetAllFiles and UpdateStatsAndTotals
        /// rely on.
        /// </summary>
        public List<OrderProduct> Products { get; set; } = new List<OrderProduct>();

        [XmlIgnore]
        public string StorageUri { get; set; }

        public List<OrderFile> AdditionalFiles { get; set; } = new List<OrderFile>();
        public string CurrencySymbol { get; set; }
        public string CurrencyCode { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        [XmlIgnore]
        public StorageType Storage { get; set; }

        [XmlIgnore]
        public bool IsReadyToDownload { get; set; }

        [XmlIgnore]
        public DateTimeOffset? UploadDate { get; set; }

        [JsonIgnore][XmlElement(nameof(UploadDate))]
        public XmlDateTimeOffset XmlUploadDate { get => UploadDate.HasValue ? new XmlDateTimeOffset(UploadDate.Value) : null; set => UploadDate = value?.Value; }

        [XmlIgnore]
        public DateTimeOffset? DownloadDate { get; set; }

        [JsonIgnore][XmlElement(nameof(DownloadDate))]
        public XmlDateTimeOffset XmlDownloadDate { get => DownloadDate.HasValue ? new XmlDateTimeOffset(DownloadDate.Value) : null; set => DownloadDate = value?.Value; }

        /// <summary>
        /// Flattens products, then their items, then each item's files, and optionally appends
        /// AdditionalFiles.
        /// </summary>
        public OrderFile[] GetAllFiles(bool includeAdditionalFiles = true)
        {
            var files = Products.SelectMany(p => p.Items, (OrderProduct p, OrderItem i) => new { p, i })
                .SelectMany(f => f.i.Files, (i, f) => f);

            if (includeAdditionalFiles)
            {
                return files.Concat(AdditionalFiles).ToArray();
            }
            else
            {
                return files.ToArray();
            }
        }

        public void UpdateStatsAndTotals()
        {
            // Products are refreshed first because their ItemsCount and Value feed the sums below.
            Products.ForEach(p => p.UpdateStatsAndTotals());

            // Counts and sizes cover product files only, without AdditionalFiles.
            var files = GetAllFiles(false);
            this.FilesCount = files.Count();
            this.FilesSize = files.Sum(f => f.FileSize);
            this.ItemsCount = Products.Sum(p => p.ItemsCount);
            this.ProductsCount = Products.Count;

            // For example, products worth 10.005 and 5 give ProductsValue 15.00, since Math.Round
            // uses banker's rounding by default.
            this.ProductsValue = Math.Round(Products.Sum(p => p.Value), 2);

            // Base charge and delivery cost are added before the discount is taken off.
            this.TotalValueWithoutDiscount = Math.Round(ProductsValue + BaseChargeValue + DeliveryCost, 2);

            this.TotalValue = Math.Round(TotalValueWithoutDiscount - DiscountValue, 2);

            // A null or zero rate means no VAT, so the whole total counts as net.
            if ((VatRate ?? 0) == 0) // Cater for null values.
            {
                this.TotalValueExcludingVat = this.TotalValue;
                this.TotalVatValue = 0.00m;
            }
            else
            {
                // The VAT is taken out of a gross total. For example, TotalValue 123.00 at VatRate
                // 23 gives 123 / 1.23 = 100.00 net and 23.00 VAT.
                this.TotalValueExcludingVat = Math.Round((this.TotalValue / (1 + ((VatRate ?? 0) / 100))), 2);
                this.TotalVatValue = Math.Round(this.TotalValue - TotalValueExcludingVat, 2);
            }

            // Transfer state does include AdditionalFiles.
            files = GetAllFiles(true);
            // Checks run in priority order: any upload in progress beats any cancelled upload,
            // which beats any failed upload. With no files at all, the All check below is true, so
            // the order becomes Uploaded.
            if (files.Any(f => f.TransferStatus == TransferStatus.Uploading))
            {
                this.TransferStatus = TransferStatus.Uploading;
            }
            else if (files.Any(f => f.TransferStatus == TransferStatus.UploadCancelled))
            {
                this.TransferStatus = TransferStatus.UploadCancelled;
            }
            else if (files.Any(f => f.TransferStatus == TransferStatus.UploadFailed))
            {
                this.TransferStatus = TransferStatus.UploadFailed;
            }
            else if (files.All(f => f.TransferStatus == TransferStatus.Uploaded))
            {
                this.TransferStatus = TransferStatus.Uploaded;
            }
            else if (files.Any(f => f.TransferStatus == TransferStatus.Downloading))
            {
                this.TransferStatus = TransferStatus.Downloading;
            }
            else if (files.Any(f => f.TransferStatus == TransferStatus.DownloadFailed))
            {
                this.TransferStatus = TransferStatus.DownloadFailed;
            }
            else if (files.All(f => f.TransferStatus == TransferStatus.Downloaded))
            {
                this.TransferStatus = TransferStatus.Downloaded;
            }
            else if (files.All(f => f.TransferStatus == TransferStatus.Deleted))
            {
                this.TransferStatus = TransferStatus.Deleted;
            }
            else
            {
                this.TransferStatus = TransferStatus.None;
            }

            // Ready only while the order is Processing and its files are uploaded, or a download
            // is under way or has failed.
            this.IsReadyToDownload =
                (this.TransferStatus == TransferStatus.Uploaded
                || this.TransferStatus == TransferStatus.Downloading
                || this.TransferStatus == TransferStatus.DownloadFailed)
                && this.OrderStatus == OrderStatus.Processing;
        }
    }
}
