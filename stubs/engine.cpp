// Stand-in for the native full-text search engine library that the C# bindings in src/ were
// written for; it is not that library. It keeps, per shard, documents (terms and values), spelling
// frequencies, synonym sets and metadata in memory, and writes each shard on commit to one plain
// text file, <path>/standin.db. It also implements the posting sources, deciders, sort key maker,
// range processors and weighting schemes that the bindings call. Numeric values are decimal
// strings ("12.5"). Every entry point is extern "C" and reports a failure through the callback
// that the P/Invoke class registers (error type, message).
//
// Weighting: a weight's statistics come from a search, which lies outside the bindings, so every
// scheme here reads the fixed collection statistics below. Defaults come from the papers that
// describe the schemes: PL2 c = 1, PL2+ c = 1 and delta = 0.8, LM Jelinek-Mercer lambda = 0.7,
// Dirichlet mu = 2000 with the Dirichlet+ delta = 0.05, absolute discounting delta = 0.7,
// two-stage lambda = 0.7 and mu = 2000. DFR scores (DLH, DPH, PL2, PL2+) use log2 and are never
// below 0; the language models use the natural log, and their GetSumExtra is the
// document-length part of the log-likelihood (it may be below 0).
#include <algorithm>
#include <cmath>
#include <cstdlib>
#include <cstring>
#include <filesystem>
#include <fstream>
#include <map>
#include <memory>
#include <set>
#include <sstream>
#include <stdexcept>
#include <string>
#include <vector>

using std::string;
namespace fs = std::filesystem;

namespace {

const double N_DOCS = 1000, AVG_LEN = 100, MAX_LEN = 1000, TERM_FREQ = 50, COLL_FREQ = 200,
             QUERY_LEN = 3;
const double P_COLL = COLL_FREQ / (N_DOCS * AVG_LEN);  // collection probability of the term

struct Error : std::runtime_error {
  string type;
  Error(const char* t, const string& m) : std::runtime_error(m), type(t) {}
};
[[noreturn]] void fail(const char* type, const string& msg) { throw Error(type, msg); }

void (*error_callback)(const char*, const char*);
void report(const char* type, const char* msg) { if (error_callback) error_callback(type, msg); }

char* dup(const string& s) {
  char* p = static_cast<char*>(std::malloc(s.size() + 1));
  std::memcpy(p, s.c_str(), s.size() + 1);
  return p;
}
string take(char* p) {  // a string that a C# delegate returned; its memory is ours to free
  string s = p ? p : "";
  std::free(p);
  return s;
}
string num(double d) {
  std::ostringstream o;
  o.precision(15);
  o << d;
  return o.str();
}
bool parse_number(const string& s, double& d) {
  if (s.empty()) return false;
  char* end;
  d = std::strtod(s.c_str(), &end);
  return *end == 0 && std::isfinite(d);
}

// ---- documents and databases ----

struct Doc {
  std::set<string> terms;
  std::map<unsigned, string> values;
};

struct ShardData {
  unsigned last = 0;  // highest docid used so far
  std::map<unsigned, Doc> docs;
  std::map<string, unsigned> spelling;
  std::map<string, std::set<string>> synonyms;
  std::map<string, string> metadata;
};

struct Shard {
  string path;
  ShardData cur, committed;
};

fs::path file_of(const string& path) { return fs::path(path) / "standin.db"; }

void put(std::ostream& o, const string& s) { o << s.size() << ':' << s << ' '; }
string get(std::istream& in) {
  size_t n;
  char c;
  if (!(in >> n) || !in.get(c) || c != ':') fail("DatabaseCorruptError", "bad string");
  string s(n, '\0');
  if (!in.read(&s[0], n)) fail("DatabaseCorruptError", "truncated string");
  return s;
}
unsigned count(std::istream& in) {
  unsigned long n;
  if (!(in >> n)) fail("DatabaseCorruptError", "bad number");
  return static_cast<unsigned>(n);
}

void save(const string& path, const ShardData& d) {
  std::error_code ec;
  fs::create_directories(path, ec);
  std::ofstream o(file_of(path), std::ios::binary | std::ios::trunc);
  o << "standin-db 1\n" << d.last << '\n' << d.docs.size() << '\n';
  for (auto& [id, doc] : d.docs) {
    o << id << ' ' << doc.terms.size() << ' ';
    for (auto& t : doc.terms) put(o, t);
    o << doc.values.size() << ' ';
    for (auto& [slot, v] : doc.values) { o << slot << ' '; put(o, v); }
    o << '\n';
  }
  o << d.spelling.size() << '\n';
  for (auto& [w, f] : d.spelling) { put(o, w); o << f << '\n'; }
  o << d.synonyms.size() << '\n';
  for (auto& [t, syns] : d.synonyms) {
    put(o, t);
    o << syns.size() << ' ';
    for (auto& s : syns) put(o, s);
    o << '\n';
  }
  o << d.metadata.size() << '\n';
  for (auto& [k, v] : d.metadata) { put(o, k); put(o, v); o << '\n'; }
  if (!o) fail("DatabaseError", "cannot write " + file_of(path).string());
}

ShardData load(const string& path) {
  std::ifstream in(file_of(path), std::ios::binary);
  string magic;
  ShardData d;
  if (!(in >> magic) || magic != "standin-db" || count(in) != 1)
    fail("DatabaseOpeningError", "not a database: " + path);
  d.last = count(in);
  for (unsigned n = count(in); n--;) {
    Doc& doc = d.docs[count(in)];
    for (unsigned t = count(in); t--;) doc.terms.insert(get(in));
    for (unsigned v = count(in); v--;) {
      unsigned slot = count(in);
      doc.values[slot] = get(in);
    }
  }
  for (unsigned n = count(in); n--;) {
    string w = get(in);
    d.spelling[w] = count(in);
  }
  for (unsigned n = count(in); n--;) {
    auto& syns = d.synonyms[get(in)];
    for (unsigned s = count(in); s--;) syns.insert(get(in));
  }
  for (unsigned n = count(in); n--;) {
    string k = get(in);
    d.metadata[k] = get(in);
  }
  return d;
}

struct Compactor {
  std::map<string, string> status;  // the last status reported for each part
  virtual ~Compactor() {}
  virtual void set_status(const string& table, const string& s) { status[table] = s; }
  virtual string resolve_duplicate_metadata(const string&, unsigned, const string tags[]) {
    return tags[0];
  }
};

struct CompactorDirector : Compactor {
  void (*set_status_cb)(const char*, const char*) = nullptr;
  char* (*resolve_cb)(const char*, unsigned, const void*) = nullptr;
  void set_status(const string& table, const string& s) override {
    if (set_status_cb) set_status_cb(table.c_str(), s.c_str());
    else Compactor::set_status(table, s);
  }
  string resolve_duplicate_metadata(const string& key, unsigned n, const string tags[]) override {
    if (resolve_cb) return take(resolve_cb(key.c_str(), n, tags));
    return Compactor::resolve_duplicate_metadata(key, n, tags);
  }
};

struct Database {
  std::vector<std::shared_ptr<Shard>> shards;
  virtual ~Database() {}
  virtual string description() const { return describe("Database"); }
  string describe(const string& cls) const {
    string s = cls + "(";
    for (size_t i = 0; i < shards.size(); ++i) s += (i ? ", " : "") + shards[i]->path;
    return s + ")";
  }
  unsigned global(size_t shard, unsigned local) const {
    return static_cast<unsigned>((local - 1) * shards.size() + shard + 1);
  }
  unsigned last() const {
    unsigned m = 0;
    for (size_t i = 0; i < shards.size(); ++i)
      if (shards[i]->cur.last) m = std::max(m, global(i, shards[i]->cur.last));
    return m;
  }
  // Every document, in docid order over all shards.
  std::vector<std::pair<unsigned, Doc*>> documents() const {
    std::vector<std::pair<unsigned, Doc*>> out;
    for (size_t i = 0; i < shards.size(); ++i)
      for (auto& [local, doc] : shards[i]->cur.docs) out.emplace_back(global(i, local), &doc);
    std::sort(out.begin(), out.end(), [](auto& a, auto& b) { return a.first < b.first; });
    return out;
  }

  void compact(const string& output, Compactor* c) const {
    Compactor plain;
    if (!c) c = &plain;
    ShardData out;
    std::map<string, std::vector<string>> tags;
    for (size_t i = 0; i < shards.size(); ++i) {
      const ShardData& s = shards[i]->committed;
      for (auto& [local, doc] : s.docs) out.docs[global(i, local)] = doc;
      if (s.last) out.last = std::max(out.last, global(i, s.last));
      for (auto& [w, f] : s.spelling) out.spelling[w] += f;
      for (auto& [t, syns] : s.synonyms) out.synonyms[t].insert(syns.begin(), syns.end());
      for (auto& [k, v] : s.metadata) tags[k].push_back(v);
    }
    for (auto& [k, v] : tags) {
      string value = v.size() > 1 ? c->resolve_duplicate_metadata(k, v.size(), v.data()) : v[0];
      if (!value.empty()) out.metadata[k] = value;
    }
    save(output, out);
    auto status = [c](const char* part, size_t n) {
      c->set_status(part, n ? std::to_string(n) + " entries" : "does not exist");
    };
    status("documents", out.docs.size());
    status("spelling", out.spelling.size());
    status("synonyms", out.synonyms.size());
    status("metadata", out.metadata.size());
  }
};

struct WritableDatabase : Database {
  bool in_transaction = false, flushed = false;
  std::vector<ShardData> saved;

  WritableDatabase() {}
  WritableDatabase(const string& path, int flags) {
    auto sh = std::make_shared<Shard>();
    sh->path = path;
    bool exists = fs::exists(file_of(path));
    int action = flags & 3;
    if (action == 0 && !exists) fail("DatabaseOpeningError", "no database at " + path);
    if (action == 2 && exists) fail("DatabaseCreateError", "a database exists at " + path);
    if (exists && action != 3) {
      sh->cur = load(path);
    } else {
      try { save(path, sh->cur); } catch (const Error& e) { fail("DatabaseCreateError", e.what()); }
    }
    sh->committed = sh->cur;
    shards.push_back(sh);
  }
  string description() const override { return describe("WritableDatabase"); }

  void need_shard() const {
    if (shards.empty()) fail("InvalidOperationError", "the database has no shards");
  }
  ShardData& first() { need_shard(); return shards[0]->cur; }
  ShardData& shard_of(unsigned did, unsigned& local) {
    need_shard();
    if (did == 0) fail("InvalidArgumentError", "docid 0 is invalid");
    local = static_cast<unsigned>((did - 1) / shards.size() + 1);
    return shards[(did - 1) % shards.size()]->cur;
  }
  void put_doc(unsigned did, const Doc& doc) {
    unsigned local;
    ShardData& s = shard_of(did, local);
    s.docs[local] = doc;
    s.last = std::max(s.last, local);
  }
  unsigned add(const Doc& doc) {
    need_shard();
    unsigned did = last() + 1;
    put_doc(did, doc);
    return did;
  }
  void remove(unsigned did) {
    unsigned local;
    if (!shard_of(did, local).docs.erase(local))
      fail("DocNotFoundError", "document " + std::to_string(did) + " not found");
  }
  std::vector<unsigned> indexed_by(const string& term) const {
    std::vector<unsigned> out;
    for (auto& [did, doc] : documents())
      if (doc->terms.count(term)) out.push_back(did);
    return out;
  }
  unsigned replace(const string& term, const Doc& doc) {
    need_shard();
    auto dids = indexed_by(term);
    if (dids.empty()) return add(doc);
    put_doc(dids[0], doc);
    for (size_t i = 1; i < dids.size(); ++i) remove(dids[i]);
    return dids[0];
  }
  unsigned remove_spelling(const string& word, unsigned dec) {
    auto& sp = first().spelling;
    auto it = sp.find(word);
    if (it == sp.end()) return dec;
    if (it->second > dec) { it->second -= dec; return 0; }
    unsigned left = dec - it->second;
    sp.erase(it);
    return left;
  }
  void commit() {
    if (in_transaction) fail("InvalidOperationError", "cannot commit inside a transaction");
    for (auto& sh : shards) {
      save(sh->path, sh->cur);
      sh->committed = sh->cur;
    }
  }
  void begin(bool flush) {
    if (in_transaction) fail("InvalidOperationError", "already inside a transaction");
    saved.clear();
    for (auto& sh : shards) saved.push_back(sh->cur);
    in_transaction = true;
    flushed = flush;
  }
  void end(bool keep) {
    if (!in_transaction) fail("InvalidOperationError", "not inside a transaction");
    in_transaction = false;
    if (!keep)
      for (size_t i = 0; i < saved.size() && i < shards.size(); ++i) shards[i]->cur = saved[i];
    saved.clear();
    if (keep && flushed) commit();
  }
};

// ---- posting sources ----

struct PostingSource {
  virtual ~PostingSource() {}
  virtual unsigned termfreq_min() = 0;
  virtual unsigned termfreq_est() = 0;
  virtual unsigned termfreq_max() = 0;
  virtual double get_weight() { return 0; }
  virtual unsigned get_docid() = 0;
  virtual void next(double min_wt) = 0;
  virtual void skip_to(unsigned did, double min_wt) = 0;
  virtual bool check(unsigned did, double min_wt) = 0;
  virtual bool at_end() = 0;
  virtual string name() = 0;
  virtual void reset(const Database& db, unsigned shard_index) = 0;
  virtual void init(const Database& db) { reset(db, 0); }
  virtual string description() = 0;
};

struct ValuePostingSource : PostingSource {
  unsigned slot;
  Database db;
  std::vector<std::pair<unsigned, string>> items;  // (docid, value) in docid order
  size_t pos = 0;
  bool started = false;
  unsigned tf_min = 0, tf_est = 0, tf_max = 0;

  explicit ValuePostingSource(unsigned s) : slot(s) {}
  unsigned termfreq_min() override { return tf_min; }
  unsigned termfreq_est() override { return tf_est; }
  unsigned termfreq_max() override { return tf_max; }
  unsigned get_docid() override { return started && pos < items.size() ? items[pos].first : 0; }
  string value() const { return started && pos < items.size() ? items[pos].second : ""; }
  void next(double) override {
    if (!started) started = true;
    else if (pos < items.size()) ++pos;
  }
  void skip_to(unsigned did, double) override {
    started = true;
    while (pos < items.size() && items[pos].first < did) ++pos;
  }
  bool check(unsigned did, double min_wt) override {
    skip_to(did, min_wt);
    return true;
  }
  bool at_end() override { return started && pos >= items.size(); }
  void done() { started = true; pos = items.size(); }
  string name() override { return "ValuePostingSource"; }
  void reset(const Database& d, unsigned) override {
    db = d;
    items.clear();
    for (auto& [did, doc] : d.documents()) {
      auto it = doc->values.find(slot);
      if (it != doc->values.end() && !it->second.empty()) items.emplace_back(did, it->second);
    }
    pos = 0;
    started = false;
    tf_min = tf_est = tf_max = static_cast<unsigned>(items.size());
  }
  string description() override { return "ValuePostingSource(slot " + std::to_string(slot) + ")"; }
};

struct ValueWeightPostingSource : ValuePostingSource {
  using ValuePostingSource::ValuePostingSource;
  double get_weight() override { return std::strtod(value().c_str(), nullptr); }
  string name() override { return "ValueWeightPostingSource"; }
};

struct DecreasingValueWeightPostingSource : ValueWeightPostingSource {
  unsigned range_start, range_end;
  DecreasingValueWeightPostingSource(unsigned s, unsigned b, unsigned e)
      : ValueWeightPostingSource(s), range_start(b), range_end(e) {}
  // Weights fall as docids rise within the range: once one is below min_wt, so is the rest.
  void stop_early(double min_wt) {
    unsigned did = get_docid();
    if (at_end() || did < range_start || (range_end && did > range_end) || get_weight() >= min_wt)
      return;
    if (range_end) ValuePostingSource::skip_to(range_end + 1, min_wt);
    else done();
  }
  void next(double min_wt) override { ValuePostingSource::next(min_wt); stop_early(min_wt); }
  void skip_to(unsigned did, double min_wt) override {
    ValuePostingSource::skip_to(did, min_wt);
    stop_early(min_wt);
  }
  bool check(unsigned did, double min_wt) override { skip_to(did, min_wt); return true; }
  string name() override { return "DecreasingValueWeightPostingSource"; }
  string description() override {
    return "DecreasingValueWeightPostingSource(slot " + std::to_string(slot) + ", range " +
           std::to_string(range_start) + ".." + std::to_string(range_end) + ")";
  }
};

// Calls the C# override where one was connected, the native base where not.
struct ValuePostingSourceDirector : ValuePostingSource {
  using ValuePostingSource::ValuePostingSource;
  unsigned (*tf_min_cb)() = nullptr, (*tf_est_cb)() = nullptr, (*tf_max_cb)() = nullptr;
  double (*weight_cb)() = nullptr;
  unsigned (*docid_cb)() = nullptr;
  void (*next_cb)(double) = nullptr;
  void (*skip_to_cb)(unsigned, double) = nullptr;
  int (*check_cb)(unsigned, double) = nullptr;
  int (*at_end_cb)() = nullptr;
  char* (*name_cb)() = nullptr;
  void (*reset_cb)(const void*, unsigned) = nullptr;
  void (*init_cb)(const void*) = nullptr;
  char* (*description_cb)() = nullptr;

  unsigned termfreq_min() override { return tf_min_cb ? tf_min_cb() : ValuePostingSource::termfreq_min(); }
  unsigned termfreq_est() override { return tf_est_cb ? tf_est_cb() : ValuePostingSource::termfreq_est(); }
  unsigned termfreq_max() override { return tf_max_cb ? tf_max_cb() : ValuePostingSource::termfreq_max(); }
  double get_weight() override { return weight_cb ? weight_cb() : ValuePostingSource::get_weight(); }
  unsigned get_docid() override { return docid_cb ? docid_cb() : ValuePostingSource::get_docid(); }
  void next(double w) override { if (next_cb) next_cb(w); else ValuePostingSource::next(w); }
  void skip_to(unsigned d, double w) override {
    if (skip_to_cb) skip_to_cb(d, w);
    else ValuePostingSource::skip_to(d, w);
  }
  bool check(unsigned d, double w) override {
    return check_cb ? check_cb(d, w) != 0 : ValuePostingSource::check(d, w);
  }
  bool at_end() override { return at_end_cb ? at_end_cb() != 0 : ValuePostingSource::at_end(); }
  string name() override { return name_cb ? take(name_cb()) : ValuePostingSource::name(); }
  void reset(const Database& d, unsigned s) override {
    if (reset_cb) reset_cb(&d, s);
    else ValuePostingSource::reset(d, s);
  }
  void init(const Database& d) override { if (init_cb) init_cb(&d); else ValuePostingSource::init(d); }
  string description() override {
    return description_cb ? take(description_cb()) : ValuePostingSource::description();
  }
};

// ---- deciders, key maker, range processors ----

struct ExpandDecider {
  virtual ~ExpandDecider() {}
  virtual bool apply(const string& term) const = 0;
};
struct ExpandDeciderFilterPrefix : ExpandDecider {
  string prefix;
  bool apply(const string& t) const override { return t.compare(0, prefix.size(), prefix) == 0; }
};
struct ExpandDeciderAnd : ExpandDecider {
  const ExpandDecider *first, *second;
  bool apply(const string& t) const override { return first->apply(t) && second->apply(t); }
};

string value_of(const Doc& doc, unsigned slot) {
  auto it = doc.values.find(slot);
  return it == doc.values.end() ? "" : it->second;
}

struct MatchDecider {
  virtual ~MatchDecider() {}
  virtual bool apply(const Doc& doc) const = 0;
};
struct ValueSetMatchDecider : MatchDecider {
  unsigned slot;
  bool inclusive;
  std::set<string> values;
  bool apply(const Doc& doc) const override {
    return (values.count(value_of(doc, slot)) > 0) == inclusive;
  }
};

struct KeyMaker {
  virtual ~KeyMaker() {}
  virtual string apply(const Doc& doc) const = 0;
  virtual string name() const = 0;
};
// Each slot's value is written as it is and closed by \x01, which sorts below every printable
// character; a reversed slot maps each byte c to the character U+02FF - c, in UTF-8 so that the key
// stays a valid string, and is closed by U+0300, which sorts above them, so a value that is the
// start of another sorts after it.
struct MultiValueKeyMaker : KeyMaker {
  struct Slot { unsigned slot; bool reverse; string defvalue; };
  std::vector<Slot> slots;
  string apply(const Doc& doc) const override {
    string key;
    for (auto& s : slots) {
      string v = value_of(doc, s.slot);
      if (v.empty()) v = s.defvalue;
      for (unsigned char c : v)
        key += s.reverse ? string{char(0xc0 | (0x2ff - c) >> 6), char(0x80 | (0x2ff - c) % 64)} : string(1, c);
      key += s.reverse ? "\xcc\x80" : "\x01";
    }
    return key;
  }
  string name() const override { return "MultiValueKeyMaker"; }
};

struct Query {
  string op;  // VALUE_RANGE, VALUE_GE, VALUE_LE, or NOT_HANDLED
  unsigned slot = 0;
  string begin, end;
  string description() const {
    if (op == "NOT_HANDLED") return "Query(NOT_HANDLED)";
    string s = "Query(" + op + " " + std::to_string(slot);
    if (!begin.empty()) s += " " + begin;
    if (!end.empty()) s += " " + end;
    return s + ")";
  }
};

const unsigned RP_SUFFIX = 1, RP_REPEATED = 2, RP_DATE_PREFER_MDY = 4;

bool starts(const string& s, const string& p) { return s.compare(0, p.size(), p) == 0; }
bool ends(const string& s, const string& p) {
  return s.size() >= p.size() && s.compare(s.size() - p.size(), p.size(), p) == 0;
}

struct RangeProcessor {
  unsigned slot, flags;
  string str;
  RangeProcessor(unsigned s, string st, unsigned f) : slot(s), flags(f), str(std::move(st)) {}
  virtual ~RangeProcessor() {}
  virtual bool parse(string& s) const = 0;  // turns a bound into its stored form
  // Removes str where it stands; false where it is missing.
  bool strip(string& b, string& e) const {
    if (str.empty()) return true;
    bool suffix = flags & RP_SUFFIX;
    string& main = suffix ? (e.empty() ? b : e) : (b.empty() ? e : b);
    string& other = &main == &b ? e : b;
    auto has = [&](const string& s) { return suffix ? ends(s, str) : starts(s, str); };
    auto cut = [&](string& s) { s = suffix ? s.substr(0, s.size() - str.size()) : s.substr(str.size()); };
    if (!has(main)) return false;
    cut(main);
    if ((flags & RP_REPEATED) && has(other)) cut(other);
    return true;
  }
  Query* apply(string b, string e) const {
    auto q = new Query;
    q->slot = slot;
    if ((b.empty() && e.empty()) || !strip(b, e) || (!b.empty() && !parse(b)) ||
        (!e.empty() && !parse(e))) {
      q->op = "NOT_HANDLED";
      return q;
    }
    q->op = b.empty() ? "VALUE_LE" : e.empty() ? "VALUE_GE" : "VALUE_RANGE";
    q->begin = b;
    q->end = e;
    return q;
  }
};

struct NumberRangeProcessor : RangeProcessor {
  using RangeProcessor::RangeProcessor;
  bool parse(string& s) const override {
    double d;
    if (!parse_number(s, d)) return false;
    s = num(d);
    return true;
  }
};

bool valid_date(int y, int m, int d) {
  static const int days[] = {31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31};
  if (y < 1 || m < 1 || m > 12 || d < 1) return false;
  bool leap = (y % 4 == 0 && y % 100 != 0) || y % 400 == 0;
  return d <= days[m - 1] + (m == 2 && leap);
}

struct DateRangeProcessor : RangeProcessor {
  int epoch_year;
  DateRangeProcessor(unsigned s, string st, unsigned f, int e)
      : RangeProcessor(s, std::move(st), f), epoch_year(e) {}
  bool parse(string& s) const override {
    std::vector<string> parts;
    if (s.size() == 8 && s.find_first_not_of("0123456789") == string::npos) {
      parts = {s.substr(0, 4), s.substr(4, 2), s.substr(6, 2)};
    } else {
      size_t at = s.find_first_of("-/.");
      if (at == string::npos) return false;
      std::istringstream in(s);
      for (string p; std::getline(in, p, s[at]);) parts.push_back(p);
      if (parts.size() != 3 || ends(s, string(1, s[at]))) return false;
    }
    for (auto& p : parts)
      if (p.empty() || p.size() > 4 || p.find_first_not_of("0123456789") != string::npos) return false;
    int y, m, d;
    if (parts[0].size() == 4) {
      if (parts[1].size() > 2 || parts[2].size() > 2) return false;
      y = std::stoi(parts[0]), m = std::stoi(parts[1]), d = std::stoi(parts[2]);
    } else {
      if (parts[0].size() > 2 || parts[1].size() > 2 || parts[2].size() == 1 || parts[2].size() == 3)
        return false;
      int a = std::stoi(parts[0]), b = std::stoi(parts[1]);
      y = std::stoi(parts[2]);
      if (parts[2].size() == 2) {  // the first year with these last two digits from epoch_year on
        y += epoch_year - epoch_year % 100;
        if (y < epoch_year) y += 100;
      }
      bool dmy = valid_date(y, b, a), mdy = valid_date(y, a, b);
      if (mdy && ((flags & RP_DATE_PREFER_MDY) || !dmy)) m = a, d = b;
      else m = b, d = a;
    }
    if (!valid_date(y, m, d)) return false;
    char buf[16];
    std::snprintf(buf, sizeof buf, "%04d%02d%02d", y, m, d);
    s = buf;
    return true;
  }
};

// ---- weighting schemes ----

double positive(double x) { return x > 0 ? x : 0; }

struct Weight {
  std::vector<double> p;  // the parameters, in constructor order
  virtual ~Weight() {}
  virtual string name() const = 0;
  virtual std::vector<double> defaults() const { return {}; }
  virtual void check() const {}
  virtual Weight* create(const std::vector<double>& params) const = 0;
  virtual double part(double wdf, double len, double uniq) const = 0;
  virtual double extra(double, double) const { return 0; }
  double sum_part(unsigned wdf, unsigned len, unsigned uniq) const {
    return wdf ? part(wdf, std::max(len, wdf), std::max(uniq, 1u)) : 0;
  }
  double sum_extra(unsigned len, unsigned uniq) const {
    return extra(std::max(len, 1u), std::clamp(uniq, 1u, std::max(len, 1u)));
  }
  // Upper bounds: every wdf <= doclen <= MAX_LEN, and every uniqterms <= doclen <= MAX_LEN.
  // Parts fall as uniqterms rises, so uniqterms 1 bounds them.
  double max_part() const {
    double m = 0;
    for (int wdf = 1; wdf <= MAX_LEN; ++wdf)
      for (int len = wdf; len <= MAX_LEN; ++len) m = std::max(m, part(wdf, len, 1));
    return m;
  }
  double max_extra() const {
    double m = -INFINITY;
    for (int len = 1; len <= MAX_LEN; ++len)
      for (int uniq = 1; uniq <= len; ++uniq) m = std::max(m, extra(len, uniq));
    return m;
  }
  Weight* from_parameters(const string& text) const {
    std::istringstream in(text);
    std::vector<double> params;
    for (string word; in >> word;) {
      double d;
      if (!parse_number(word, d)) fail("InvalidArgumentError", "not a number: " + word);
      params.push_back(d);
    }
    if (params.size() > defaults().size())
      fail("InvalidArgumentError", name() + " takes " + std::to_string(defaults().size()) + " parameters");
    return create(params);
  }
};

template <class T>
T* make(const std::vector<double>& params) {
  auto w = std::make_unique<T>();
  w->p = w->defaults();
  std::copy(params.begin(), params.end(), w->p.begin());
  w->check();
  return w.release();
}

template <class T>
struct Scheme : Weight {
  Weight* create(const std::vector<double>& params) const override { return make<T>(params); }
};

void require(bool ok, const string& what) {
  if (!ok) fail("InvalidArgumentError", "parameter out of range: " + what);
}

// Poisson divergence with Stirling's formula, as PL2 uses it for a normalised frequency tfn.
double pl2(double tfn) {
  double lambda = COLL_FREQ / N_DOCS;
  return (tfn * std::log2(tfn / lambda) + (lambda + 1 / (12 * tfn) - tfn) * std::log2(M_E) +
          0.5 * std::log2(2 * M_PI * tfn)) / (tfn + 1);
}

struct DLH : Scheme<DLH> {
  string name() const override { return "dlh"; }
  double part(double wdf, double len, double) const override {
    double f = wdf / len;
    return positive((wdf * std::log2(wdf * AVG_LEN / len * N_DOCS / COLL_FREQ) +
                     0.5 * std::log2(2 * M_PI * wdf * (1 - f))) / (wdf + 0.5));
  }
};

struct DPH : Scheme<DPH> {
  string name() const override { return "dph"; }
  double part(double wdf, double len, double) const override {
    double f = wdf / len;
    if (f >= 1) return 0;
    return positive((1 - f) * (1 - f) / (wdf + 1) *
                    (wdf * std::log2(wdf * AVG_LEN / len * N_DOCS / COLL_FREQ) +
                     0.5 * std::log2(2 * M_PI * wdf * (1 - f))));
  }
};

struct PL2 : Scheme<PL2> {
  string name() const override { return "pl2"; }
  std::vector<double> defaults() const override { return {1}; }
  void check() const override { require(p[0] > 0, "c must be above 0"); }
  double part(double wdf, double len, double) const override {
    return positive(pl2(wdf * std::log2(1 + p[0] * AVG_LEN / len)));
  }
};

struct PL2Plus : Scheme<PL2Plus> {
  string name() const override { return "pl2+"; }
  std::vector<double> defaults() const override { return {1, 0.8}; }
  void check() const override {
    require(p[0] > 0, "c must be above 0");
    require(p[1] > 0, "delta must be above 0");
  }
  double part(double wdf, double len, double) const override {
    return positive(pl2(wdf * std::log2(1 + p[0] * AVG_LEN / len)) + pl2(p[1]));
  }
};

struct Dice : Scheme<Dice> {
  string name() const override { return "dice"; }
  double part(double, double, double uniq) const override { return 2 / (QUERY_LEN + uniq); }
};

struct LMJM : Scheme<LMJM> {
  string name() const override { return "lmjm"; }
  std::vector<double> defaults() const override { return {0.7}; }
  void check() const override { require(p[0] > 0 && p[0] <= 1, "lambda must be in (0, 1]"); }
  double part(double wdf, double len, double) const override {
    return std::log(1 + (1 - p[0]) * wdf / (p[0] * len * P_COLL));
  }
  double extra(double, double) const override { return QUERY_LEN * std::log(p[0]); }
};

struct LMDirichlet : Scheme<LMDirichlet> {
  string name() const override { return "lmdirichlet"; }
  std::vector<double> defaults() const override { return {2000, 0.05}; }
  void check() const override {
    require(p[0] > 0, "mu must be above 0");
    require(p[1] >= 0, "delta must not be below 0");
  }
  double part(double wdf, double, double) const override {
    return std::log(1 + wdf / (p[0] * P_COLL)) + std::log(1 + p[1] / (p[0] * P_COLL));
  }
  double extra(double len, double) const override {
    return QUERY_LEN * std::log(p[0] / (len + p[0]));
  }
};

struct LMAbsDiscount : Scheme<LMAbsDiscount> {
  string name() const override { return "lmabsdiscount"; }
  std::vector<double> defaults() const override { return {0.7}; }
  void check() const override { require(p[0] > 0 && p[0] <= 1, "delta must be in (0, 1]"); }
  double part(double wdf, double, double uniq) const override {
    return std::log(1 + std::max(wdf - p[0], 0.0) / (p[0] * uniq * P_COLL));
  }
  double extra(double len, double uniq) const override {
    return QUERY_LEN * std::log(p[0] * uniq / len);
  }
};

struct LM2Stage : Scheme<LM2Stage> {
  string name() const override { return "lm2stage"; }
  std::vector<double> defaults() const override { return {0.7, 2000}; }
  void check() const override {
    require(p[0] >= 0 && p[0] <= 1, "lambda must be in [0, 1]");
    require(p[1] > 0, "mu must be above 0");
  }
  double part(double wdf, double len, double) const override {
    double l = p[0], mu = p[1];
    return std::log(1 + (1 - l) * wdf / (((1 - l) * mu + l * (len + mu)) * P_COLL));
  }
  double extra(double len, double) const override {
    double l = p[0], mu = p[1];
    return QUERY_LEN * std::log((1 - l) * mu / (len + mu) + l);
  }
};

}  // namespace

// ---- entry points ----

#define API extern "C" __attribute__((visibility("default")))
#define GUARD(ret, ...)                                                   \
  try {                                                                   \
    __VA_ARGS__                                                           \
  } catch (const Error& e) {                                              \
    report(e.type.c_str(), e.what());                                     \
  } catch (const std::exception& e) {                                     \
    report("RuntimeError", e.what());                                     \
  }                                                                       \
  return ret;

API void RegisterErrorCallback(void (*callback)(const char*, const char*)) {
  error_callback = callback;
}

API Doc* new_Document() { GUARD(nullptr, return new Doc;) }
API void delete_Document(Doc* d) { delete d; }
API void Document_AddTerm(Doc* d, const char* term) { GUARD(, d->terms.insert(term);) }
API void Document_AddValue(Doc* d, unsigned slot, const char* value) {
  GUARD(, if (*value) d->values[slot] = value; else d->values.erase(slot);)
}

API void delete_Query(Query* q) { delete q; }
API char* Query_GetDescription(Query* q) { GUARD(nullptr, return dup(q->description());) }

API void delete_Database(Database* db) { delete db; }
API char* Database_GetDescription(Database* db) { GUARD(nullptr, return dup(db->description());) }
API void Database_Compact(Database* db, const char* output, unsigned, int, Compactor* c) {
  GUARD(, db->compact(output, c);)
}

API WritableDatabase* new_WritableDatabase__SWIG_0() { GUARD(nullptr, return new WritableDatabase;) }
API WritableDatabase* new_WritableDatabase__SWIG_1(const char* path, int flags, int) {
  GUARD(nullptr, return new WritableDatabase(path, flags);)
}
API WritableDatabase* new_WritableDatabase__SWIG_2(const char* path, int flags) {
  GUARD(nullptr, return new WritableDatabase(path, flags);)
}
API WritableDatabase* new_WritableDatabase__SWIG_3(const char* path) {
  GUARD(nullptr, return new WritableDatabase(path, 1);)
}
API void delete_WritableDatabase(WritableDatabase* db) { delete db; }
API Database* WritableDatabase_SWIGUpcast(WritableDatabase* db) { return db; }
API void WritableDatabase_AddDatabase(WritableDatabase* db, WritableDatabase* other) {
  GUARD(, db->shards.insert(db->shards.end(), other->shards.begin(), other->shards.end());)
}
API void WritableDatabase_Commit(WritableDatabase* db) { GUARD(, db->commit();) }
API void WritableDatabase_BeginTransaction__SWIG_0(WritableDatabase* db, int flushed) {
  GUARD(, db->begin(flushed);)
}
API void WritableDatabase_BeginTransaction__SWIG_1(WritableDatabase* db) { GUARD(, db->begin(true);) }
API void WritableDatabase_CommitTransaction(WritableDatabase* db) { GUARD(, db->end(true);) }
API void WritableDatabase_CancelTransaction(WritableDatabase* db) { GUARD(, db->end(false);) }
API unsigned WritableDatabase_AddDocument(WritableDatabase* db, Doc* doc) {
  GUARD(0, return db->add(*doc);)
}
API void WritableDatabase_DeleteDocument__SWIG_0(WritableDatabase* db, unsigned did) {
  GUARD(, db->remove(did);)
}
API void WritableDatabase_DeleteDocument__SWIG_1(WritableDatabase* db, const char* term) {
  GUARD(, db->need_shard(); for (unsigned did : db->indexed_by(term)) db->remove(did);)
}
API void WritableDatabase_ReplaceDocument__SWIG_0(WritableDatabase* db, unsigned did, Doc* doc) {
  GUARD(, db->put_doc(did, *doc);)
}
API unsigned WritableDatabase_ReplaceDocument__SWIG_1(WritableDatabase* db, const char* term, Doc* doc) {
  GUARD(0, return db->replace(term, *doc);)
}
API void WritableDatabase_AddSpelling__SWIG_0(WritableDatabase* db, const char* word, unsigned inc) {
  GUARD(, db->first().spelling[word] += inc;)
}
API void WritableDatabase_AddSpelling__SWIG_1(WritableDatabase* db, const char* word) {
  GUARD(, db->first().spelling[word] += 1;)
}
API unsigned WritableDatabase_RemoveSpelling__SWIG_0(WritableDatabase* db, const char* word, unsigned dec) {
  GUARD(0, return db->remove_spelling(word, dec);)
}
API unsigned WritableDatabase_RemoveSpelling__SWIG_1(WritableDatabase* db, const char* word) {
  GUARD(0, return db->remove_spelling(word, 1);)
}
API void WritableDatabase_AddSynonym(WritableDatabase* db, const char* term, const char* synonym) {
  GUARD(, db->first().synonyms[term].insert(synonym);)
}
API void WritableDatabase_RemoveSynonym(WritableDatabase* db, const char* term, const char* synonym) {
  GUARD(, auto& syn = db->first().synonyms; auto it = syn.find(term);
        if (it != syn.end() && it->second.erase(synonym) && it->second.empty()) syn.erase(it);)
}
API void WritableDatabase_ClearSynonyms(WritableDatabase* db, const char* term) {
  GUARD(, db->first().synonyms.erase(term);)
}
API void WritableDatabase_SetMetadata(WritableDatabase* db, const char* key, const char* value) {
  GUARD(, if (!*key) fail("InvalidArgumentError", "empty metadata key");
        if (*value) db->first().metadata[key] = value; else db->first().metadata.erase(key);)
}
API char* WritableDatabase_GetDescription(WritableDatabase* db) {
  GUARD(nullptr, return dup(db->description());)
}

API CompactorDirector* new_Compactor() { GUARD(nullptr, return new CompactorDirector;) }
API void delete_Compactor(Compactor* c) { delete c; }
API void Compactor_director_connect(Compactor* c, void (*set_status)(const char*, const char*),
                                    char* (*resolve)(const char*, unsigned, const void*)) {
  if (auto d = dynamic_cast<CompactorDirector*>(c)) d->set_status_cb = set_status, d->resolve_cb = resolve;
}
API void Compactor_SetStatus(Compactor* c, const char* table, const char* status) {
  GUARD(, c->set_status(table, status);)
}
API void Compactor_SetStatusSwigExplicitCompactor(Compactor* c, const char* table, const char* status) {
  GUARD(, c->Compactor::set_status(table, status);)
}
API char* Compactor_ResolveDuplicateMetadata(Compactor* c, const char* key, unsigned n, const string* tags) {
  GUARD(nullptr, return dup(c->resolve_duplicate_metadata(key, n, tags));)
}
API char* Compactor_ResolveDuplicateMetadataSwigExplicitCompactor(Compactor* c, const char* key,
                                                                  unsigned n, const string* tags) {
  GUARD(nullptr, return dup(c->Compactor::resolve_duplicate_metadata(key, n, tags));)
}

// PostingSource's own entry points are reached from C# only where no C# override stands below,
// or through base.X(): for a director they run the native base, never the connected delegate.
using VPSDirector = ValuePostingSourceDirector;
API void delete_PostingSource(PostingSource* s) { delete s; }
API double PostingSource_GetWeight(PostingSource* s) {
  GUARD(0, auto d = dynamic_cast<VPSDirector*>(s); return d ? d->ValuePostingSource::get_weight() : s->get_weight();)
}
API char* PostingSource_Name(PostingSource* s) {
  GUARD(nullptr, auto d = dynamic_cast<VPSDirector*>(s); return dup(d ? d->ValuePostingSource::name() : s->name());)
}
API void PostingSource_Init(PostingSource* s, Database* db) {
  GUARD(, auto d = dynamic_cast<VPSDirector*>(s); if (d) d->ValuePostingSource::init(*db); else s->init(*db);)
}

using VPS = ValuePostingSource;
API VPS* new_ValuePostingSource(unsigned slot) { GUARD(nullptr, return new VPSDirector(slot);) }
API void delete_ValuePostingSource(VPS* s) { delete s; }
API PostingSource* ValuePostingSource_SWIGUpcast(VPS* s) { return s; }
API void ValuePostingSource_director_connect(
    VPS* s, unsigned (*tf_min)(), unsigned (*tf_est)(), unsigned (*tf_max)(), double (*weight)(),
    unsigned (*docid)(), void (*next)(double), void (*skip_to)(unsigned, double),
    int (*check)(unsigned, double), int (*at_end)(), char* (*name)(),
    void (*reset)(const void*, unsigned), void (*init)(const void*), char* (*description)()) {
  if (auto d = dynamic_cast<VPSDirector*>(s)) {
    d->tf_min_cb = tf_min, d->tf_est_cb = tf_est, d->tf_max_cb = tf_max, d->weight_cb = weight;
    d->docid_cb = docid, d->next_cb = next, d->skip_to_cb = skip_to, d->check_cb = check;
    d->at_end_cb = at_end, d->name_cb = name, d->reset_cb = reset, d->init_cb = init;
    d->description_cb = description;
  }
}
#define MACRO_COMMA ,
#define VPS_METHOD(R, NAME, CALL, PARAMS, ...)                                       \
  API R ValuePostingSource_##NAME(VPS* s PARAMS) { GUARD(R(), return R(s->CALL(__VA_ARGS__));) } \
  API R ValuePostingSource_##NAME##SwigExplicitValuePostingSource(VPS* s PARAMS) {     \
    GUARD(R(), return R(s->VPS::CALL(__VA_ARGS__));)                                   \
  }
VPS_METHOD(unsigned, GetTermfreqMin, termfreq_min, )
VPS_METHOD(unsigned, GetTermfreqEst, termfreq_est, )
VPS_METHOD(unsigned, GetTermfreqMax, termfreq_max, )
VPS_METHOD(unsigned, GetDocId, get_docid, )
VPS_METHOD(void, Next, next, MACRO_COMMA double w, w)
VPS_METHOD(void, SkipTo, skip_to, MACRO_COMMA unsigned did MACRO_COMMA double w, did, w)
VPS_METHOD(int, Check, check, MACRO_COMMA unsigned did MACRO_COMMA double w, did, w)
VPS_METHOD(int, AtEnd, at_end, )
VPS_METHOD(void, Reset, reset, MACRO_COMMA Database* db MACRO_COMMA unsigned shard, *db, shard)
API char* ValuePostingSource_GetDescription(VPS* s) { GUARD(nullptr, return dup(s->description());) }
API char* ValuePostingSource_GetDescriptionSwigExplicitValuePostingSource(VPS* s) {
  GUARD(nullptr, return dup(s->VPS::description());)
}
API Database* ValuePostingSource_GetDatabase(VPS* s) { GUARD(nullptr, return new Database(s->db);) }
API unsigned ValuePostingSource_GetSlot(VPS* s) { return s->slot; }
API char* ValuePostingSource_GetValue(VPS* s) { GUARD(nullptr, return dup(s->value());) }
API void ValuePostingSource_Done(VPS* s) { s->done(); }
API int ValuePostingSource_GetStarted(VPS* s) { return s->started; }
API void ValuePostingSource_SetTermfreqMin(VPS* s, unsigned n) { s->tf_min = n; }
API void ValuePostingSource_SetTermfreqEst(VPS* s, unsigned n) { s->tf_est = n; }
API void ValuePostingSource_SetTermfreqMax(VPS* s, unsigned n) { s->tf_max = n; }

API void delete_ValueWeightPostingSource(ValueWeightPostingSource* s) { delete s; }
API VPS* ValueWeightPostingSource_SWIGUpcast(ValueWeightPostingSource* s) { return s; }

using DVWPS = DecreasingValueWeightPostingSource;
API DVWPS* new_DecreasingValueWeightPostingSource__SWIG_0(unsigned slot, unsigned b, unsigned e) {
  GUARD(nullptr, return new DVWPS(slot, b, e);)
}
API DVWPS* new_DecreasingValueWeightPostingSource__SWIG_1(unsigned slot, unsigned b) {
  GUARD(nullptr, return new DVWPS(slot, b, 0);)
}
API DVWPS* new_DecreasingValueWeightPostingSource__SWIG_2(unsigned slot) {
  GUARD(nullptr, return new DVWPS(slot, 0, 0);)
}
API void delete_DecreasingValueWeightPostingSource(DVWPS* s) { delete s; }
API ValueWeightPostingSource* DecreasingValueWeightPostingSource_SWIGUpcast(DVWPS* s) { return s; }
API double DecreasingValueWeightPostingSource_GetWeight(DVWPS* s) { GUARD(0, return s->get_weight();) }
API char* DecreasingValueWeightPostingSource_Name(DVWPS* s) { GUARD(nullptr, return dup(s->name());) }
API void DecreasingValueWeightPostingSource_Reset(DVWPS* s, Database* db, unsigned shard) {
  GUARD(, s->reset(*db, shard);)
}
API void DecreasingValueWeightPostingSource_Next(DVWPS* s, double w) { GUARD(, s->next(w);) }
API void DecreasingValueWeightPostingSource_SkipTo(DVWPS* s, unsigned did, double w) {
  GUARD(, s->skip_to(did, w);)
}
API int DecreasingValueWeightPostingSource_Check(DVWPS* s, unsigned did, double w) {
  GUARD(0, return s->check(did, w);)
}
API char* DecreasingValueWeightPostingSource_GetDescription(DVWPS* s) {
  GUARD(nullptr, return dup(s->description());)
}

API void delete_ExpandDecider(ExpandDecider* d) { delete d; }
API ExpandDeciderFilterPrefix* new_ExpandDeciderFilterPrefix(const char* prefix) {
  GUARD(nullptr, auto d = new ExpandDeciderFilterPrefix; d->prefix = prefix; return d;)
}
API void delete_ExpandDeciderFilterPrefix(ExpandDeciderFilterPrefix* d) { delete d; }
API ExpandDecider* ExpandDeciderFilterPrefix_SWIGUpcast(ExpandDeciderFilterPrefix* d) { return d; }
API int ExpandDeciderFilterPrefix_Apply(ExpandDeciderFilterPrefix* d, const char* term) {
  GUARD(0, return d->apply(term);)
}
API ExpandDeciderAnd* new_ExpandDeciderAnd(ExpandDecider* first, ExpandDecider* second) {
  GUARD(nullptr, auto d = new ExpandDeciderAnd; d->first = first; d->second = second; return d;)
}
API void delete_ExpandDeciderAnd(ExpandDeciderAnd* d) { delete d; }
API ExpandDecider* ExpandDeciderAnd_SWIGUpcast(ExpandDeciderAnd* d) { return d; }
API int ExpandDeciderAnd_Apply(ExpandDeciderAnd* d, const char* term) { GUARD(0, return d->apply(term);) }

API void delete_MatchDecider(MatchDecider* d) { delete d; }
API ValueSetMatchDecider* new_ValueSetMatchDecider(unsigned slot, int inclusive) {
  GUARD(nullptr, auto d = new ValueSetMatchDecider; d->slot = slot; d->inclusive = inclusive; return d;)
}
API void delete_ValueSetMatchDecider(ValueSetMatchDecider* d) { delete d; }
API MatchDecider* ValueSetMatchDecider_SWIGUpcast(ValueSetMatchDecider* d) { return d; }
API void ValueSetMatchDecider_AddValue(ValueSetMatchDecider* d, const char* v) { GUARD(, d->values.insert(v);) }
API void ValueSetMatchDecider_RemoveValue(ValueSetMatchDecider* d, const char* v) { GUARD(, d->values.erase(v);) }
API int ValueSetMatchDecider_Apply(ValueSetMatchDecider* d, Doc* doc) { GUARD(0, return d->apply(*doc);) }

API void delete_KeyMaker(KeyMaker* k) { delete k; }
API MultiValueKeyMaker* new_MultiValueKeyMaker() { GUARD(nullptr, return new MultiValueKeyMaker;) }
API void delete_MultiValueKeyMaker(MultiValueKeyMaker* k) { delete k; }
API KeyMaker* MultiValueKeyMaker_SWIGUpcast(MultiValueKeyMaker* k) { return k; }
API char* MultiValueKeyMaker_Apply(MultiValueKeyMaker* k, Doc* doc) { GUARD(nullptr, return dup(k->apply(*doc));) }
API void MultiValueKeyMaker_AddValue__SWIG_0(MultiValueKeyMaker* k, unsigned slot, int reverse, const char* def) {
  GUARD(, k->slots.push_back({slot, reverse != 0, def});)
}
API void MultiValueKeyMaker_AddValue__SWIG_1(MultiValueKeyMaker* k, unsigned slot, int reverse) {
  GUARD(, k->slots.push_back({slot, reverse != 0, ""});)
}
API void MultiValueKeyMaker_AddValue__SWIG_2(MultiValueKeyMaker* k, unsigned slot) {
  GUARD(, k->slots.push_back({slot, false, ""});)
}
API char* MultiValueKeyMaker_Name(MultiValueKeyMaker* k) { GUARD(nullptr, return dup(k->name());) }

API void delete_RangeProcessor(RangeProcessor* r) { delete r; }
using NRP = NumberRangeProcessor;
API NRP* new_NumberRangeProcessor__SWIG_0(unsigned slot, const char* str, unsigned flags) {
  GUARD(nullptr, return new NRP(slot, str, flags);)
}
API NRP* new_NumberRangeProcessor__SWIG_1(unsigned slot, const char* str) { GUARD(nullptr, return new NRP(slot, str, 0);) }
API NRP* new_NumberRangeProcessor__SWIG_2(unsigned slot) { GUARD(nullptr, return new NRP(slot, "", 0);) }
API void delete_NumberRangeProcessor(NRP* r) { delete r; }
API RangeProcessor* NumberRangeProcessor_SWIGUpcast(NRP* r) { return r; }
API Query* NumberRangeProcessor_Apply(NRP* r, const char* b, const char* e) { GUARD(nullptr, return r->apply(b, e);) }

using DRP = DateRangeProcessor;
API DRP* new_DateRangeProcessor__SWIG_0(unsigned slot, unsigned flags, int epoch) {
  GUARD(nullptr, return new DRP(slot, "", flags, epoch);)
}
API DRP* new_DateRangeProcessor__SWIG_1(unsigned slot, unsigned flags) { GUARD(nullptr, return new DRP(slot, "", flags, 1970);) }
API DRP* new_DateRangeProcessor__SWIG_2(unsigned slot) { GUARD(nullptr, return new DRP(slot, "", 0, 1970);) }
API DRP* new_DateRangeProcessor__SWIG_3(unsigned slot, const char* str, unsigned flags, int epoch) {
  GUARD(nullptr, return new DRP(slot, str, flags, epoch);)
}
API DRP* new_DateRangeProcessor__SWIG_4(unsigned slot, const char* str, unsigned flags) {
  GUARD(nullptr, return new DRP(slot, str, flags, 1970);)
}
API DRP* new_DateRangeProcessor__SWIG_5(unsigned slot, const char* str) { GUARD(nullptr, return new DRP(slot, str, 0, 1970);) }
API void delete_DateRangeProcessor(DRP* r) { delete r; }
API RangeProcessor* DateRangeProcessor_SWIGUpcast(DRP* r) { return r; }
API Query* DateRangeProcessor_Apply(DRP* r, const char* b, const char* e) { GUARD(nullptr, return r->apply(b, e);) }

API void delete_Weight(Weight* w) { delete w; }
API double Weight_GetSumExtra(Weight* w, unsigned len, unsigned uniq, unsigned) { GUARD(0, return w->sum_extra(len, uniq);) }
API double Weight_GetMaxExtra(Weight* w) { GUARD(0, return w->max_extra();) }

#define WEIGHT(X, T)                                                                              \
  API void delete_##X(T* w) { delete w; }                                                         \
  API Weight* X##_SWIGUpcast(T* w) { return w; }                                                  \
  API char* X##_Name(T* w) { GUARD(nullptr, return dup(w->name());) }                             \
  API double X##_GetSumPart(T* w, unsigned wdf, unsigned len, unsigned uniq, unsigned) {          \
    GUARD(0, return w->sum_part(wdf, len, uniq);)                                                 \
  }                                                                                               \
  API double X##_GetMaxPart(T* w) { GUARD(0, return w->max_part();) }                             \
  API T* X##_CreateFromParameters(T* w, const char* text) {                                       \
    GUARD(nullptr, return static_cast<T*>(w->from_parameters(text));)                             \
  }
#define EXTRA(X, T)                                                                               \
  API double X##_GetSumExtra(T* w, unsigned len, unsigned uniq, unsigned) {                       \
    GUARD(0, return w->sum_extra(len, uniq);)                                                     \
  }                                                                                               \
  API double X##_GetMaxExtra(T* w) { GUARD(0, return w->max_extra();) }

WEIGHT(DLHWeight, DLH)
WEIGHT(DPHWeight, DPH)
WEIGHT(PL2Weight, PL2)
WEIGHT(PL2PlusWeight, PL2Plus)
WEIGHT(DiceWeight, Dice)
WEIGHT(LMJMWeight, LMJM)
WEIGHT(LMDirichletWeight, LMDirichlet)
WEIGHT(LMAbsDiscountWeight, LMAbsDiscount)
WEIGHT(LM2StageWeight, LM2Stage)
EXTRA(LMDirichletWeight, LMDirichlet)
EXTRA(LMAbsDiscountWeight, LMAbsDiscount)
EXTRA(LM2StageWeight, LM2Stage)

API DLH* new_DLHWeight() { GUARD(nullptr, return make<DLH>({});) }
API DPH* new_DPHWeight() { GUARD(nullptr, return make<DPH>({});) }
API Dice* new_DiceWeight() { GUARD(nullptr, return make<Dice>({});) }
API PL2* new_PL2Weight__SWIG_0(double c) { GUARD(nullptr, return make<PL2>({c});) }
API PL2* new_PL2Weight__SWIG_1() { GUARD(nullptr, return make<PL2>({});) }
API PL2Plus* new_PL2PlusWeight__SWIG_0(double c, double delta) { GUARD(nullptr, return make<PL2Plus>({c, delta});) }
API PL2Plus* new_PL2PlusWeight__SWIG_1() { GUARD(nullptr, return make<PL2Plus>({});) }
API LMJM* new_LMJMWeight__SWIG_0(double lambda) { GUARD(nullptr, return make<LMJM>({lambda});) }
API LMJM* new_LMJMWeight__SWIG_1() { GUARD(nullptr, return make<LMJM>({});) }
API LMDirichlet* new_LMDirichletWeight__SWIG_0(double mu, double delta) {
  GUARD(nullptr, return make<LMDirichlet>({mu, delta});)
}
API LMDirichlet* new_LMDirichletWeight__SWIG_1(double mu) { GUARD(nullptr, return make<LMDirichlet>({mu});) }
API LMDirichlet* new_LMDirichletWeight__SWIG_2() { GUARD(nullptr, return make<LMDirichlet>({});) }
API LMAbsDiscount* new_LMAbsDiscountWeight__SWIG_0(double delta) { GUARD(nullptr, return make<LMAbsDiscount>({delta});) }
API LMAbsDiscount* new_LMAbsDiscountWeight__SWIG_1() { GUARD(nullptr, return make<LMAbsDiscount>({});) }
API LM2Stage* new_LM2StageWeight__SWIG_0(double lambda, double mu) { GUARD(nullptr, return make<LM2Stage>({lambda, mu});) }
API LM2Stage* new_LM2StageWeight__SWIG_1(double lambda) { GUARD(nullptr, return make<LM2Stage>({lambda});) }
API LM2Stage* new_LM2StageWeight__SWIG_2() { GUARD(nullptr, return make<LM2Stage>({});) }
