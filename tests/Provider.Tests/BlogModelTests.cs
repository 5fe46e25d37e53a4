/*
 * Runs the test model against a MySQL database through the program's provider setup. BlogFixture
 * wipes and recreates the database once per test class, seeds three blogs, two authors, three tags
 * and four posts, and keeps the blog keys. The tests then check store types, saving and deleting,
 * and which LINQ shapes and functions translate, asserting values worked out from that seed. The
 * save test adds and removes only its own rows, so the counts the query tests expect stay as
 * seeded.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Linq;
using MySql.Data.MySqlClient;
using Xunit;

namespace Provider.Tests
{
    // Creates provider_blog from the model (CreateDatabaseIfNotExists) and seeds it.
    public class BlogFixture
    {
        public readonly string Cs = Db.For("provider_blog");
        /// <summary>
        /// Keys of the seeded blogs, read after SaveChanges. The tests expect ordering by BlogId to
        /// give Alpha, beta, Gamma.
        /// </summary>
        public int Alpha, Beta, Gamma;

        public BlogFixture()
        {
            using (var db = new BlogContext(Cs))
            {
                // Dropping first makes CreateDatabaseIfNotExists build a fresh schema, and force
                // makes the initializer run even if it already ran in this process.
                db.Database.Delete();
                db.Database.Initialize(true);
                var ann = new Author { Name = "Ann" };
                // The second author owns no blog and misc has no post. Together they give the
                // cross join 2 × 3 = 6 rows and give the save test a tag to link to.
                db.Authors.Add(new Author { Name = "Cid" });
                var news = new Tag { Name = "news" };
                var tech = new Tag { Name = "tech" };
                db.Tags.Add(new Tag { Name = "misc" });
                var p2 = new Post { Title = "World", Likes = 10, Published = new DateTime(2020, 2, 2), Tags = new List<Tag> { news, tech } };
                // In short, the seed is: Alpha (first author) has Hello with 5 likes (news), World
                // with 10 likes (news, tech) and Again with 1 like. beta (first author, inactive)
                // has Beta post with 7 likes (news). Gamma has no owner and no posts. Alpha's
                // 15-character Description holds an underscore and a percent sign for the LIKE
                // tests.
                var a = new Blog
                {
                    Name = "Alpha", Description = "First_blog 100%", Created = new DateTime(2020, 1, 15, 10, 30, 45), Active = true, Rating = 4.5m, Score = 1.25, Owner = ann,
                    Posts = new List<Post> { new Post { Title = "Hello", Likes = 5, Published = new DateTime(2020, 2, 1), Tags = new List<Tag> { news } }, p2,
                        new Post { Title = "Again", Likes = 1, Published = new DateTime(2020, 3, 1) } }
                };
                var b = new Blog { Name = "beta", Description = "  padded  ", Created = new DateTime(2021, 6, 1), Rating = 3m, Score = 2.5, Owner = ann,
                    Posts = new List<Post> { new Post { Title = "Beta post", Likes = 7, Published = new DateTime(2021, 6, 2), Tags = new List<Tag> { news } } } };
                var g = new Blog { Name = "Gamma", Description = "", Created = new DateTime(2022, 12, 31, 23, 59, 59), Active = true, Rating = 5m, Score = -0.5 };
                // Authors, posts and tags reached through the blogs are added along with them.
                db.Blogs.AddRange(new[] { a, b, g });
                db.SaveChanges();
                Alpha = a.BlogId; Beta = b.BlogId; Gamma = g.BlogId;
            }
        }
    }

    public class BlogModelTests : IClassFixture<BlogFixture>
    {
        readonly BlogFixture f;
        public BlogModelTests(BlogFixture fixture) { f = fixture; }

        [Fact]
        public void CreatesSchemaAndSavesEveryStoreTypeAndRelation()
        {
            var key = Guid.NewGuid();
            int id;
            using (var db = new BlogContext(f.Cs))
            {
                // Values sit at the edges of their types: a quote, a backslash and a non-ASCII
                // mark in text, milliseconds in Created, 5000000000 beyond int range, a negative
                // short, and 200 beyond sbyte. The post links to the existing misc tag, so only a
                // link row is new.
                var blog = new Blog
                {
                    Name = "Types", Description = "it's a \\ test ✓", Created = new DateTime(2023, 4, 5, 6, 7, 8, 9), Closed = null, Active = true, Rating = 12.34m,
                    Score = 3.5e10, Weight = 1.5f, Views = 5000000000L, Rank = -3, Level = 200, Key = key, Duration = new TimeSpan(1, 2, 3),
                    Logo = new byte[] { 0, 1, 255 }, Hash = new byte[] { 9, 8 },
                    Posts = new List<Post> { new Post { Title = "T1", Published = DateTime.Today, Tags = db.Tags.Where(t => t.Name == "misc").ToList() } }
                };
                db.Blogs.Add(blog);
                db.SaveChanges();
                id = blog.BlogId;
                Assert.True(id > f.Gamma);
                Assert.True(blog.Posts.First().PostId > 0);
            }
            // A fresh context makes every value come back from the store and not from the first
            // context's tracked objects.
            using (var db = new BlogContext(f.Cs))
            {
                var b = db.Blogs.Include(x => x.Posts.Select(p => p.Tags)).Single(x => x.BlogId == id);
                Assert.Equal("it's a \\ test ✓", b.Description);
                Assert.Equal(new DateTime(2023, 4, 5, 6, 7, 8, 9), b.Created);
                Assert.Null(b.Closed);
                Assert.Equal(12.34m, b.Rating);
                Assert.Equal(3.5e10, b.Score);
                Assert.Equal(1.5f, b.Weight);
                Assert.Equal(5000000000L, b.Views);
                Assert.Equal((short)-3, b.Rank);
                Assert.Equal((byte)200, b.Level);
                Assert.Equal(key, b.Key);
                Assert.Equal(new TimeSpan(1, 2, 3), b.Duration);
                Assert.Equal(new byte[] { 0, 1, 255 }, b.Logo);
                Assert.Equal("misc", b.Posts.Single().Tags.Single().Name);
                // update, link row removal, delete
                b.Closed = new DateTime(2024, 1, 1);
                b.Active = false;
                // Clearing the collection deletes only the link row, and misc itself stays.
                b.Posts.Single().Tags.Clear();
                db.SaveChanges();
                // The post goes in a second save, after its link row is gone.
                db.Posts.Remove(b.Posts.Single());
                db.SaveChanges();
            }
            using (var db = new BlogContext(f.Cs))
            {
                var b = db.Blogs.Single(x => x.BlogId == id);
                Assert.Equal(new DateTime(2024, 1, 1), b.Closed);
                Assert.False(b.Active);
                Assert.Equal(0, db.Posts.Count(p => p.BlogId == id));
                Assert.Empty(db.Tags.Single(t => t.Name == "misc").Posts);
                // The blog has no posts left, so it deletes without dependent rows.
                db.Blogs.Remove(b);
                db.SaveChanges();
                Assert.False(db.Blogs.Any(x => x.BlogId == id));
                // the unique index from [Index(IsUnique = true)] holds
                db.Tags.Add(new Tag { Name = "news" });
                Assert.Throws<DbUpdateException>(() => db.SaveChanges());
            }
        }

        [Fact]
        public void TranslatesQueryShapes()
        {
            using (var db = new BlogContext(f.Cs))
            {
                int[] ids = { f.Alpha, f.Gamma };
                // Alpha (4.5, active) and Gamma (5, active) pass, while beta is inactive at 3.
                Assert.Equal(new[] { "Alpha", "Gamma" }, db.Blogs.Where(b => b.Active && b.Rating > 4m).OrderBy(b => b.Name).Select(b => b.Name).ToList());
                Assert.Equal(new[] { "Alpha", "Gamma" }, db.Blogs.Where(b => ids.Contains(b.BlogId)).OrderBy(b => b.BlogId).Select(b => b.Name).ToList());
                // joins: inner, left (with null owner), cross
                Assert.Equal(new[] { "Beta post" }, (from p in db.Posts join b in db.Blogs on p.BlogId equals b.BlogId where b.Name == "beta" select p.Title).ToList());
                var owners = (from b in db.Blogs join a in db.Authors on b.OwnerId equals a.AuthorId into g from a in g.DefaultIfEmpty()
                              orderby b.BlogId select new { b.Name, Owner = a.Name }).ToList();
                // Gamma's null OwnerId finds no author, so the left join yields null for it.
                Assert.Equal(new[] { "Ann", "Ann", null }, owners.Select(o => o.Owner).ToArray());
                Assert.Equal(6, (from a in db.Authors from t in db.Tags select new { a.Name, T = t.Name }).Count());
                // Include of collections, many-to-many and a reference
                var blogs = db.Blogs.Include(b => b.Posts.Select(p => p.Tags)).Include(b => b.Owner).OrderBy(b => b.BlogId).ToList();
                // Post counts per blog in BlogId order are Alpha 3, beta 1 and Gamma 0.
                Assert.Equal(new[] { 3, 1, 0 }, blogs.Select(b => b.Posts.Count).ToArray());
                Assert.Equal(2, blogs[0].Posts.Single(p => p.Title == "World").Tags.Count);
                Assert.Null(blogs[2].Owner);
                // ordering, paging
                Assert.Equal(new[] { "Beta post", "Hello" }, db.Posts.OrderByDescending(p => p.Likes).ThenBy(p => p.Title).Skip(1).Take(2).Select(p => p.Title).ToList());
                // Titles sort as Again, Beta post, Hello, World.
                Assert.Equal(new[] { "Again", "Beta post" }, db.Posts.OrderBy(p => p.Title).Take(2).Select(p => p.Title).ToList());
                // grouping with aggregates, on a navigation key as well
                var groups = db.Posts.GroupBy(p => p.BlogId).Select(g => new { g.Key, N = g.Count(), Sum = g.Sum(p => p.Likes), Max = g.Max(p => p.Likes), Avg = g.Average(p => p.Likes) })
                    .OrderBy(x => x.Key).ToList();
                // Gamma has no posts, so there are only two groups. Alpha has likes 5 + 10 + 1 =
                // 16, a maximum of 10 and an average of 16 / 3, compared to six decimal places.
                // beta has one post.
                Assert.Equal(new[] { 3, 1 }, groups.Select(x => x.N).ToArray());
                Assert.Equal(16, groups[0].Sum);
                Assert.Equal(10, groups[0].Max);
                Assert.Equal(16 / 3.0, groups[0].Avg, 6);
                // Groups through the Blog navigation, and only Alpha has more than one post.
                var byName = db.Posts.GroupBy(p => p.Blog.Name).Where(g => g.Count() > 1).Select(g => g.Key).ToList();
                Assert.Equal(new[] { "Alpha" }, byName);
                // distinct, quantifiers, element operators, counts
                Assert.Equal(2, db.Blogs.Select(b => b.OwnerId).Distinct().Count());
                Assert.Equal(new[] { "Alpha" }, db.Blogs.Where(b => b.Posts.Any(p => p.Likes > 8)).Select(b => b.Name).ToList());
                // beta's only post has 7 likes, and Gamma passes with no posts at all. Alpha fails
                // on Hello (5) and Again (1).
                Assert.Equal(new[] { "beta", "Gamma" }, db.Blogs.Where(b => b.Posts.All(p => p.Likes > 5)).OrderBy(b => b.BlogId).Select(b => b.Name).ToList());
                Assert.True(db.Blogs.Any(b => b.Name == "beta"));
                Assert.Equal("Alpha", db.Blogs.OrderBy(b => b.Name).First().Name);
                Assert.Null(db.Blogs.SingleOrDefault(b => b.Name == "nope"));
                Assert.Equal(4, db.Posts.Count());
                // Likes above 4 are 5, 10 and 7, counted as a long.
                Assert.Equal(3L, db.Posts.LongCount(p => p.Likes > 4));
                Assert.Equal(new[] { "news", "tech" }, db.Tags.Where(t => t.Posts.Any(p => p.Blog.Name == "Alpha")).OrderBy(t => t.Name).Select(t => t.Name).ToList());
                // lazy loading through the navigation properties
                Assert.Equal(3, db.Blogs.Single(b => b.BlogId == f.Alpha).Posts.Count);
            }
        }

        [Fact]
        public void TranslatesProjectionsWithNestedCollectionsAndFirstOrDefault()
        {
            using (var db = new BlogContext(f.Cs))
            {
                // Each row nests a collection, a count, whole and projected FirstOrDefault
                // results, and a reference through the owner. Gamma, with no posts and no owner,
                // gives an empty list, 0 and nulls.
                var rows = db.Blogs.OrderBy(b => b.BlogId).Select(b => new
                {
                    b.Name,
                    Titles = b.Posts.OrderBy(p => p.Title).Select(p => p.Title),
                    Count = b.Posts.Count(),
                    Top = b.Posts.OrderByDescending(p => p.Likes).FirstOrDefault(),
                    FirstTitle = b.Posts.OrderBy(p => p.Published).Select(p => p.Title).FirstOrDefault(),
                    Owner = b.Owner.Name,
                }).ToList();
                Assert.Equal(new[] { "Again", "Hello", "World" }, rows[0].Titles.ToArray());
                Assert.Empty(rows[2].Titles);
                Assert.Equal(new[] { 3, 1, 0 }, rows.Select(r => r.Count).ToArray());
                Assert.Equal("World", rows[0].Top.Title);
                Assert.Equal(10, rows[0].Top.Likes);
                Assert.Null(rows[2].Top);
                // The earliest published post is Hello (1 February) for Alpha and the only post
                // for beta. Gamma has none.
                Assert.Equal(new[] { "Hello", "Beta post", null }, rows.Select(r => r.FirstTitle).ToArray());
                Assert.Equal(new[] { "Ann", "Ann", null }, rows.Select(r => r.Owner).ToArray());
                // Keeps the posts that are their blog's lowest-liked: Again (1) for Alpha and Beta
                // post for beta.
                var first = db.Posts.Where(p => p.Blog.Posts.OrderBy(q => q.Likes).FirstOrDefault().PostId == p.PostId).Select(p => p.Title).OrderBy(t => t).ToList();
                Assert.Equal(new[] { "Again", "Beta post" }, first);
            }
        }

        [Fact]
        public void TranslatesFunctionsCasesAndCasts()
        {
            using (var db = new BlogContext(f.Cs))
            {
                string pattern = "t%b", tail = "0%";
                var later = new DateTime(2020, 1, 20, 9, 0, 0);
                // Every expression runs on Alpha: Description "First_blog 100%", Created
                // 2020-01-15 10:30:45, Rating 4.5, Score 1.25, Views 0.
                var r = db.Blogs.Where(b => b.BlogId == f.Alpha).Select(b => new
                {
                    Literal = b.Description.Contains("t_b"), Wild = b.Description.Contains("t%b"), WildParam = b.Description.Contains(pattern),
                    Starts = b.Description.StartsWith("Fir"), Ends = b.Description.EndsWith(tail),
                    Lower = b.Name.ToLower(), Upper = b.Name.ToUpper(), Len = b.Description.Length, Sub = b.Description.Substring(1, 3),
                    Index = b.Description.IndexOf("blog"), Concat = b.Name + "-" + b.Rating, Replace = b.Description.Replace("_", " "),
                    b.Created.Year, b.Created.Month, b.Created.Day, b.Created.Hour, b.Created.Minute, b.Created.Second,
                    NextDay = DbFunctions.AddDays(b.Created, 1), Plus = DbFunctions.AddMinutes(b.Created, 90), Days = DbFunctions.DiffDays(b.Created, later),
                    Hours = DbFunctions.DiffHours(b.Created, later), Date = DbFunctions.TruncateTime(b.Created),
                    Past = b.Created < DateTime.Now && b.Created < DateTime.UtcNow,
                    Abs = Math.Abs(-b.Rating), Round = Math.Round(b.Score), Round1 = Math.Round(b.Rating, 0), Floor = Math.Floor(b.Score), Ceiling = Math.Ceiling(b.Score),
                    Case = b.Active ? "yes" : "no", AsDouble = (double)b.Rating, AsInt = (int)b.Views, NoOwner = b.OwnerId == null,
                    Closed = b.Closed ?? b.Created, Mod = b.Views % 7, Div = b.Rank / 2,
                }).Single();
                Assert.True(r.Literal);
                // A '%' in a constant or a parameter must match itself, so "t%b" is not found.
                // Ends needs "100%" to end with a literal "0%".
                Assert.False(r.Wild);
                Assert.False(r.WildParam);
                Assert.True(r.Starts);
                Assert.True(r.Ends);
                Assert.Equal("alpha", r.Lower);
                Assert.Equal("ALPHA", r.Upper);
                // The length is 15. Substring(1, 3) is zero-based, giving "irs", and "blog" starts
                // at index 6.
                Assert.Equal(15, r.Len);
                Assert.Equal("irs", r.Sub);
                Assert.Equal(6, r.Index);
                // The decimal reads back with two decimal places, so 4.5 concatenates as "4.50".
                Assert.Equal("Alpha-4.50", r.Concat);
                Assert.Equal("First blog 100%", r.Replace);
                Assert.Equal(new[] { 2020, 1, 15, 10, 30, 45 }, new[] { r.Year, r.Month, r.Day, r.Hour, r.Minute, r.Second });
                Assert.Equal(new DateTime(2020, 1, 16, 10, 30, 45), r.NextDay);
                Assert.Equal(new DateTime(2020, 1, 15, 12, 0, 45), r.Plus);
                // The 15th to the 20th is 5 days, even though the later date's time of day is
                // earlier.
                Assert.Equal(5, r.Days);
                Assert.Equal(new DateTime(2020, 1, 15), r.Date);
                Assert.True(r.Past);
                Assert.Equal(4.5m, r.Abs);
                Assert.Equal(1.0, r.Round);
                // The half rounds up to 5 here, not to the even 4 that Math.Round gives in memory.
                // Score 1.25 rounds to 1.
                Assert.Equal(5m, r.Round1);
                Assert.Equal(1.0, r.Floor);
                Assert.Equal(2.0, r.Ceiling);
                Assert.Equal("yes", r.Case);
                Assert.Equal(4.5, r.AsDouble);
                // Alpha's Views was never set, so the cast gives 0.
                Assert.Equal(0, r.AsInt);
                Assert.False(r.NoOwner);
                Assert.Equal(new DateTime(2020, 1, 15, 10, 30, 45), r.Closed);
                // Only beta's "  padded  " trims to "padded".
                Assert.Equal(new[] { "padded" }, db.Blogs.Where(b => b.Description.Trim() == "padded").Select(b => b.Description.Trim()).ToList());
                // Gamma alone is after 2021 and has no owner.
                Assert.Equal(new[] { "Gamma" }, db.Blogs.Where(b => b.Created.Year > 2021 && b.Owner == null).Select(b => b.Name).ToList());
            }
        }
    }
}
