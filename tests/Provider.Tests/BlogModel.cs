// A small model of the test's own covering the store types and relation kinds the provider maps.
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using MySql.Data.MySqlClient;

namespace Provider.Tests
{
    /// <summary>
    /// Principal of the optional one-to-many with Blog. A Blog with no Owner saves with a null
    /// OwnerId.
    /// </summary>
    public class Author
    {
        public int AuthorId { get; set; }
        public string Name { get; set; }
        public virtual ICollection<Blog> Blogs { get; set; }
    }

    public class Blog
    {
        public int BlogId { get; set; }
        /// <summary>
        /// Bounded to 100 characters, unlike Description, so both string column kinds are mapped.
        /// </summary>
        [MaxLength(100)] public string Name { get; set; }
        public string Description { get; set; }
        public DateTime Created { get; set; }
        /// <summary>
        /// The nullable counterpart of the required Created.
        /// </summary>
        public DateTime? Closed { get; set; }
        public bool Active { get; set; }
        public decimal Rating { get; set; }
        public double Score { get; set; }
        public float Weight { get; set; }
        public long Views { get; set; }
        public short Rank { get; set; }
        public byte Level { get; set; }
        public Guid Key { get; set; }
        public TimeSpan Duration { get; set; }
        public byte[] Logo { get; set; }
        /// <summary>
        /// Bounded binary, next to the unbounded Logo.
        /// </summary>
        [MaxLength(16)] public byte[] Hash { get; set; }
        /// <summary>
        /// Names Owner as the navigation this key serves, and being int? makes the owner optional.
        /// </summary>
        [ForeignKey("Owner")] public int? OwnerId { get; set; }
        public virtual Author Owner { get; set; }
        public virtual ICollection<Post> Posts { get; set; }
    }

    public class Post
    {
        public int PostId { get; set; }
        public string Title { get; set; }
        public int Likes { get; set; }
        public DateTime Published { get; set; }
        /// <summary>
        /// Non-nullable, so every Post must belong to a Blog.
        /// </summary>
        public int BlogId { get; set; }
        public virtual Blog Blog { get; set; }
        /// <summary>
        /// Together with Tag.Posts this forms a many-to-many, which EF stores in a generated link
        /// table.
        /// </summary>
        public virtual ICollection<Tag> Tags { get; set; }
    }

    public class Tag
    {
        public int TagId { get; set; }
        /// <summary>
        /// Unique, so saving a second Tag with an existing Name fails.
        /// </summary>
        [Index(IsUnique = true)] public string Name { get; set; }
        public virtual ICollection<Post> Posts { get; set; }
    }

    public class BlogContext : DbContext
    {
        /// <summary>
        /// Runs once, before the first BlogContext is used, so the database is created from this
        /// model when it is absent.
        /// </summary>
        static BlogContext() { Database.SetInitializer(new CreateDatabaseIfNotExists<BlogContext>()); }
        // as the program does: a MySqlConnection owned by the context
        public BlogContext(string connectionString) : base(new MySqlConnection(connectionString), true) { }
        public DbSet<Author> Authors { get; set; }
        public DbSet<Blog> Blogs { get; set; }
        public DbSet<Post> Posts { get; set; }
        public DbSet<Tag> Tags { get; set; }
    }
}
