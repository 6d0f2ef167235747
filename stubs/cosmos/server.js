// Stand-in for Azure Cosmos DB: npm @vercel/cosmosdb-server over plain HTTP, with what the
// DocumentDB SDK 2.11.6 needs from it: an answer to its query-plan request, http in the
// advertised endpoints, queries scoped to the partition of the x-ms-documentdb-partitionkey
// header, and 404 for a missing document. Creates the database and collections of 003's
// AlvarixCosmosDb (AlvarixCosmosConnectionSettings) at start, with the InPost parcel points of
// parcel-points.json. Data is kept in memory.
// Usage: node server.js [--host 127.0.0.1] [--port 8081]
"use strict";
const { AsyncLocalStorage } = require("async_hooks");
const lib = "@vercel/cosmosdb-server/lib/";
const accountModule = require(lib + "account");
const itemsModule = require(lib + "account/items");
const queryDocuments = require(lib + "handler/query-documents");
const readDocument = require(lib + "handler/read-document");
const { default: partitionHeader, parsePartitionKey } = require(lib + "utils/get-partition-from-header");
const parcelPoints = require("./parcel-points.json");

const DATABASE = "PixelDB";
const COLLECTIONS = {
	AlvarixOrders: "/ShopNumber",
	AlvarixLogs: "/ShopNumber",
	AlvarixEmails: "/ShopNumber",
	Emails: "/ShopNumber",
	AlvarixParcelPoints: "/Operator"
};

const isTrue = (req, name) => String(req.headers[name] || "").toLowerCase() === "true";
const scope = new AsyncLocalStorage();

// The account advertises its own endpoint; the SDK switches to it (endpoint discovery).
const Account = accountModule.default;
accountModule.default = class extends Account {
	constructor(host, port) {
		super(host, port);
		const data = this.read();
		for (const location of data.writableLocations.concat(data.readableLocations))
			location.databaseAccountEndpoint = `http://${host}:${port}/`;
		this.databases.create({ id: DATABASE });
		const database = this.database(DATABASE);
		for (const [id, path] of Object.entries(COLLECTIONS))
			database.collections.create({ id, partitionKey: { paths: [path], kind: "Hash" } });
		for (const point of parcelPoints)
			database.collection("AlvarixParcelPoints").documents.create(point);
	}
};

// A query with a partition key header sees only the documents of that partition.
const query = itemsModule.default.prototype.query;
itemsModule.default.prototype.query = function (params, options) {
	const partition = scope.getStore();
	if (partition === undefined)
		return query.call(this, params, options);
	const all = this._data;
	this._data = new Map([...all].filter(([, item]) => this._getPartition(item.read()) === partition));
	try {
		return query.call(this, params, options);
	} finally {
		this._data = all;
	}
};

const queryPlan = {
	partitionedQueryExecutionInfoVersion: 2,
	queryInfo: {
		distinctType: "None",
		top: null,
		offset: null,
		limit: null,
		orderBy: [],
		orderByExpressions: [],
		groupByExpressions: [],
		groupByAliases: [],
		aggregates: [],
		groupByAliasToAggregateType: {},
		rewrittenQuery: "",
		hasSelectValue: false
	},
	queryRanges: [{ min: "", max: "FF", isMinInclusive: true, isMaxInclusive: false }]
};

const queryHandler = queryDocuments.default;
queryDocuments.default = (account, req, res, params) => {
	if (isTrue(req, "x-ms-cosmos-is-query-plan-request"))
		return queryPlan;
	const header = partitionHeader(req);
	if (!header || isTrue(req, "x-ms-documentdb-query-enablecrosspartition"))
		return queryHandler(account, req, res, params);
	req.headers["x-ms-documentdb-query-enablecrosspartition"] = "True";
	return scope.run(parsePartitionKey(header), () => queryHandler(account, req, res, params));
};

const readHandler = readDocument.default;
readDocument.default = (account, req, res, params) => {
	const collection = account.database(params.dbId).collection(params.collId);
	const header = partitionHeader(req);
	if (collection.read() && header && !collection.document(params.docId, parsePartitionKey(header, params.docId)).read()) {
		res.statusCode = 404;
		return { code: "NotFound", message: "Entity with the specified id does not exist in the system." };
	}
	return readHandler(account, req, res, params);
};

const args = process.argv.slice(2);
const option = (name, value) => (args.indexOf(name) >= 0 ? args[args.indexOf(name) + 1] : value);
const host = option("--host", "127.0.0.1");
const port = parseInt(option("--port", "8081"), 10);
const server = require("@vercel/cosmosdb-server").createHttpServer().listen(port, host, () => {
	console.log(`Cosmos DB stand-in at http://${host}:${port}/ (database ${DATABASE})`);
});
