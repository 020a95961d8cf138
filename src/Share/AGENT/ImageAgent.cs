/*
 * Image file helpers built on System.Drawing that stamp text, blend in a watermark image, crop and
 * scale, each as a static call that opens its own images and disposes them at the end. Paths are
 * joined by plain string concatenation, so directory arguments must already end with a separator.
 * The text-stamping and resize methods return JPEG bytes, and the resize methods also save that
 * JPEG to newfile. The watermark, crop and crop-resize methods write only files. The text and
 * watermark methods first copy the source to the target name and then read from that copy.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;


namespace SHARE.AGENT
{
	/// <summary>
	///** 功能描述：	Image處理
	///** 檔案代碼：	ImageAgent
	/// </summary>
	public class ImageAgent
	{
		public ImageAgent()
		{
		}

		/// <summary>
		/// 加上水印文字
		/// </summary>
		/// <returns></returns>
		public static byte[] AddTextToImg(string OrgfileName,string NewFileName,string text,string FontName,float fontSize)
		{
			//檔案是否存在
			if(!File.Exists(OrgfileName))
			{
				// Checked before anything is copied, so a missing source leaves any existing
				// NewFileName untouched.
				throw new FileNotFoundException("The file don't exist!");
			}

			// Only an exactly empty text is refused, and it is reported as a
			// FileNotFoundException. A null text is not caught here and throws later at
			// text.Length.
			if( text == String.Empty )
			{
				throw new FileNotFoundException("Nop Text !");
			}


			//複製NewFile==>NewFileName
			if (File.Exists(NewFileName)) 
			{
				File.Delete(NewFileName);
			}
			// The copy is only read after this. The stamped result is returned as bytes and never
			// saved back, so NewFileName stays an unchanged copy of the original.
			File.Copy (OrgfileName, NewFileName);
			//檔案是否存在
			if(!File.Exists(NewFileName))
			{
				throw new FileNotFoundException("The NewFilwNamw file don't exist!");
			}


			//读取文件
			System.Drawing.Image img=System.Drawing.Image.FromFile(NewFileName);
			//创建画布
			Bitmap bmp=new Bitmap(img,img.Width,img.Height);
			//创建画笔
			Graphics g=Graphics.FromImage(bmp);
			
			float x=0,y=0;
			// The box size is a rough estimate of fontSize + 8 per character, anchored at the
			// top-left corner: "ABC" at 12 points gives a box 3 × 20 = 60 wide and 20 high.
			float width= text.Length * (fontSize+ 8 );
			float height = fontSize+ 8 ;
			RectangleF decString=new RectangleF(x,y,width,height);
			Font font=new Font(FontName,fontSize);
			Brush brush=new SolidBrush(Color.Red);
			Brush backColor = new SolidBrush(Color.Transparent);
			g.FillRectangle (backColor,x,y,width,height);
			g.DrawString(text,font,brush,decString);
			
			MemoryStream memoryStream = new MemoryStream ();
			// Encoded as JPEG whatever the source format was.
			bmp.Save(memoryStream,System.Drawing.Imaging.ImageFormat.Jpeg);
			g.Dispose();
			font.Dispose();
			brush.Dispose();
			backColor.Dispose();
			bmp.Dispose();
			img.Dispose();
			
			// ToArray still works after the image objects are disposed, because the encoded bytes
			// already sit in the stream.
			return memoryStream.ToArray ();
		}

		
		/// <summary>
		/// 加浮水印
		/// </summary>
		/// <param name="SourcePath">OrgFile路徑</param>
		/// <param name="TargetPath">目標目錄</param>
		/// <param name="OrgFileName">OrgFileName圖檔</param>
		/// <param name="NewFileName">NewFile</param>
		/// <param name="waterFileName">當作浮水印的圖檔</param>
		public static void MarkWater(string SourcePath,string TargetPath,string OrgFileName,string NewFileName,string waterFileName)
		{
			//目錄是否存在，不存在建目錄
			if (!Directory.Exists(SourcePath))  Directory.CreateDirectory(SourcePath);	
			// The watermark file is read from SourcePath too, not from TargetPath.
			if(!Directory.Exists(TargetPath)) Directory.CreateDirectory(TargetPath); 

			//原檔案路徑
			string orgFile= SourcePath + OrgFileName;
			//新檔案路徑
			string newFile= TargetPath + NewFileName;
			//浮水印路徑
			string waterFile=SourcePath + waterFileName;
		
			//檔案是否存在
			if(!File.Exists(waterFile))
			{
				throw new FileNotFoundException("The waterFile file don't exist!");
			}
				
			//檔案是否存在
			if(!File.Exists(orgFile))
			{
				throw new FileNotFoundException("The OrgFile file don't exist!");
			}				

			//複制OrgFile==>NewFile
			if (File.Exists(newFile)) 
			{
				// Reached only after both inputs were found, so a missing input never deletes an
				// existing target.
				File.Delete(newFile);
			}
			File.Copy (orgFile,newFile);

			//檔案是否存在
			if(!File.Exists(newFile))
			{
				throw new FileNotFoundException("The NewFile file don't exist!");
			}


			//產生檔案的副檔名
			int intExt = newFile.LastIndexOf(".");
			// The extension runs from the last dot, so "photo.v2.JPG" gives ".JPG". A name with no
			// dot gives -1 and Substring throws. A .gif target, in any case, stops right after
			// this and stays a plain copy.
			string str_Ext = newFile.Substring(intExt , newFile.Length -intExt );
			
			//設定不加浮水印圖檔副檔名
			if (string.Compare(str_Ext,".gif",true) == 0 ) 
			{
				//Ext gif
				return  ;
			}

				
			string sPath =newFile;  //原始图片路径
			// Percent opacity, turned into the alpha factor 25/100f = 0.25 in the colour matrix
			// below.
			int opacity=25; //透明度
			
			System.Drawing.Image image=null;
			System.Drawing.Image copyImage = null;
			System.Drawing.Graphics g =null;
			try
			{
				image=System.Drawing.Image.FromFile(sPath,true);    //原始图片对象
				// Graphics.FromImage cannot draw on indexed-palette images, so such an image is
				// redrawn into a new non-indexed Bitmap and the original handle is released.
				if ((image.PixelFormat & PixelFormat.Indexed) != 0)
				{
					System.Drawing.Image indexed = image;
					image = new Bitmap(indexed);
					indexed.Dispose();
				}
				copyImage   = System.Drawing.Image.FromFile(waterFile,true);    //水印图片对象

				g=System.Drawing.Graphics.FromImage(image);
        
				//GRAPHIC的新方法:
				int x = image.Width/2; 
				// The watermark's top-left corner goes at the image centre, so on an 800×600 photo
				// it starts at (400, 300) and may run past the edges.
				int y = image.Height/2; 

				//定义颜色处理方法(GRAPHIC之定义色彩处理时的参数矩阵,RGBAW五维,前四为RGBA的参数,第五行是前面相应颜色的加权值) 
				float [][] fColorMatrix = new float[5][]; 
				fColorMatrix[0] = new float[]{1, 0, 0, 0, 0}; 
				fColorMatrix[1] = new float[]{0, 1, 0, 0, 0}; 
				fColorMatrix[2] = new float[]{0, 0, 1, 0, 0}; 
				// Only the alpha row is scaled, so colours stay as they are and each watermark
				// pixel keeps a quarter of its alpha. The f suffix matters, because the integer
				// division 25/100 would give 0 and hide the mark.
				fColorMatrix[3] = new float[]{0, 0, 0, opacity/100f, 0};//注意透明度的小数点：#.## 
				fColorMatrix[4] = new float[]{0, 0, 0, 0, 1}; 
				ColorMatrix imageColorMatrix = new ColorMatrix(fColorMatrix); 
        
				//新的图片颜色处理方法 
				System.Drawing.Imaging.ImageAttributes imgAttributes = new System.Drawing.Imaging.ImageAttributes(); 
				// The source area passed to DrawImage below starts 10 pixels in from the
				// watermark's left and top edges and keeps its full width and height.
				imgAttributes.SetColorMatrix(imageColorMatrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
				//原图画上水印 
					
				g.DrawImage(  copyImage, 
					new Rectangle(x,y,copyImage.Width ,copyImage.Height), 
					10, 
					10, 
					copyImage.Width,
					copyImage.Height, 
					GraphicsUnit.Pixel, 
					imgAttributes); 

				//generate gif jpg 
				System.IO.FileInfo fileInfo = new System.IO.FileInfo(sPath); 
				// Gif is the fallback for any extension not listed below. ToLower makes the match
				// case-insensitive.
				System.Drawing.Imaging.ImageFormat myFormat = System.Drawing.Imaging.ImageFormat.Gif; 
				switch (fileInfo.Extension.ToLower()) 
				{ 
					case ".jpg": 
					case ".jpeg": 
						myFormat = System.Drawing.Imaging.ImageFormat.Jpeg; 
						break; 
					case ".gif": 
						myFormat = System.Drawing.Imaging.ImageFormat.Gif; 
						break; 
					case ".png": 
						myFormat = System.Drawing.Imaging.ImageFormat.Png; 
						break; 
					case ".bmp": 
						myFormat = System.Drawing.Imaging.ImageFormat.Bmp; 
						break; 
					case ".tif": 
					case ".tiff": 
						myFormat = System.Drawing.Imaging.ImageFormat.Tiff; 
						break; 
					case ".wmf": 
						myFormat = System.Drawing.Imaging.ImageFormat.Wmf; 
						break; 
					case ".ico": 
						myFormat = System.Drawing.Imaging.ImageFormat.Icon; 
						break; 
						
				} 

				// FromFile keeps the file locked while the image is open. So the result is encoded
				// into memory first, the images are disposed, and only then is the file deleted
				// and rewritten with those bytes.
				System.IO.MemoryStream ms=new System.IO.MemoryStream();
				image.Save(ms,myFormat); 
				byte[] bytes=ms.ToArray(); 
				image.Dispose();
				copyImage.Dispose();
				g.Dispose();
				System.IO.FileStream fs = null;
				System.IO.File.Delete(sPath);
				fs = new System.IO.FileStream(sPath, System.IO.FileMode.Create, System.IO.FileAccess.Write); 
				if (fs != null) 
				{ 
					fs.Write(bytes, 0, bytes.Length); 
					fs.Close(); 
				}
			}
			finally
			{
				try
				{
					copyImage.Dispose();
					image.Dispose();
					g.Dispose();
				}
				catch
				{}
			}
		}
		
		/// <summary>
		///** 功能描述：	將圖型依指定區域作裁減
		///*/
		public static void CutImage(string SourcePath,string TargetPath,string OrgFileName,string NewFileName,int picX,int picY,int picW,int picH)
		{

			//原圖路徑
			string orgImage= SourcePath + OrgFileName;
			// Indexed source formats become 32bppArgb in the target bitmap because Graphics cannot
			// draw onto an indexed bitmap. Other formats are kept.
			System.Drawing.Image image= System.Drawing.Image.FromFile (orgImage);

			//依新檔(NewFile)長與寬建立新的image
			Bitmap bitmap = new Bitmap(picW,picH,(image.PixelFormat & PixelFormat.Indexed) != 0 ? PixelFormat.Format32bppArgb : image.PixelFormat); 
			//做繪圖
			Graphics g = Graphics.FromImage(bitmap); 

			// Copies one to one: picX 10, picY 20, picW 100, picH 50 take the pixels from (10,20)
			// to (110,70) and place them at (0,0) in the new bitmap.
			g.DrawImage(image, new Rectangle(0, 0, picW,picH) , 
				new Rectangle(picX,picY,picW,picH),GraphicsUnit.Pixel); 
			// The save below uses the source's own encoded format (RawFormat), not one chosen from
			// the extension of NewFileName.
			string fn = TargetPath+ NewFileName;
			//建立TargetPath目錄
			if(!Directory.Exists(TargetPath)) Directory.CreateDirectory(TargetPath); 
			//若NEW檔存在==>刪除
			if(File.Exists(fn))
			{
				File.Delete(fn);					
			}

			//存檔
			bitmap.Save(fn,image.RawFormat);
			bitmap.Dispose();
			image.Dispose();
			
		}

		
		/// <summary>
		///** 功能描述：	將圖型依比例作裁減或放大
		///*/
		public static void CutOrResizeImage(string SourcePath,string TargetPath,string OrgFileName,string NewFileName,int picX,int picY,int picW,int picH,int dpix,int dpiy)
		{

			//原圖路徑
			string orgImage= SourcePath + OrgFileName;
			// The area drawn is the top-left quarter of the source, from (0,0) to half its width
			// and height, stretched to picW×picH. For example, a 1000×800 source into 250×200
			// draws its 500×400 corner at half scale.
			System.Drawing.Image image= System.Drawing.Image.FromFile (orgImage);

			//依新檔(NewFile)長與寬建立新的image
			Bitmap bitmap = new Bitmap(picW,picH,(image.PixelFormat & PixelFormat.Indexed) != 0 ? PixelFormat.Format32bppArgb : image.PixelFormat); 
			// Only the stored DPI becomes dpix×dpiy. The pixel size stays picW×picH.
			bitmap.SetResolution(dpix, dpiy);

			//做繪圖
			Graphics g = Graphics.FromImage(bitmap); 
			//原圖,由(0,0)-->(WIDTH/2,HEIGHT/2)
			g.DrawImage(image, new Rectangle(0, 0, picW,picH) , 0 ,0,image.Width/2 ,image.Height/2 ,GraphicsUnit.Pixel); 
			
			//新檔的檔名
			string fn = TargetPath + NewFileName;
			
			//建立TargetPath目錄
			if(!Directory.Exists(TargetPath)) Directory.CreateDirectory(TargetPath); 
			
			//若新檔存在==>刪除
			if(File.Exists(fn))
			{
				File.Delete(fn);					
			}

			// Encoded in the source's RawFormat, after any existing target was deleted above.
			bitmap.Save(fn,image.RawFormat);

			bitmap.Dispose();
			image.Dispose();
			
		}


		/// <summary>
		///** 功能描述：	resize圖檔大小
		///*/
		public static byte[ ] ResizeImageFile(string imageFile, string newfile, int targetSize) 
		{
			System.Drawing.Image image = System.Drawing.Image.FromFile(imageFile);

			//resize比例，依長或寬作調整比例
			int newHeight, newWidth;
			// The longer side becomes targetSize and the other is scaled by the same factor and
			// truncated: 1200×800 with targetSize 300 gives 300×200. A square image takes the else
			// branch and becomes targetSize×targetSize.
			if (image.Height > image.Width) 
			{
				newHeight = targetSize;
				newWidth = (int)(image.Width * ((float)targetSize / (float)image.Height));
			} 
			else 
			{
				newWidth = targetSize;
				newHeight = (int)(image.Height * ((float)targetSize / (float)image.Width));
			}
			
			System.Drawing.Image imgPhoto = System.Drawing.Image.FromFile(imageFile);
			// 24bppRgb drops any alpha channel, and the 600 DPI tag changes no pixel counts.
			Bitmap bmPhoto = new Bitmap(newWidth, newHeight, PixelFormat.Format24bppRgb);
			bmPhoto.SetResolution(600, 600);
			Graphics grPhoto = Graphics.FromImage(bmPhoto);
			grPhoto.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			grPhoto.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
			grPhoto.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
			
			// Draws the whole source into the new size with the bicubic and high-quality settings
			// chosen above.
			grPhoto.DrawImage(imgPhoto, new Rectangle(0, 0, newWidth, newHeight), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel);
			
			// save image
			MemoryStream memoryStream = new MemoryStream();
			bmPhoto.Save(memoryStream, System.Drawing.Imaging.ImageFormat.Jpeg);

			image.Dispose();
			imgPhoto.Dispose();
			// The same bitmap is also written to newfile as JPEG, after the source images are
			// released.
			bmPhoto.Save(newfile,System.Drawing.Imaging.ImageFormat.Jpeg);
			bmPhoto.Dispose();
			grPhoto.Dispose();

			return memoryStream.ToArray();
		}


		/// <summary>
		///** 功能描述：	resize圖檔大小--與ResizeImageFile()不同處為解析度設為1000 DPI
		///*/
		public static byte[ ] ResizeImageFileForCA(string imageFile, string newfile, int targetSize,double num) 
		{
			System.Drawing.Image image = System.Drawing.Image.FromFile(imageFile);

			//resize比例，依長或寬作調整比例
			int	newHeight, newWidth;
			if (image.Height > image.Width) 
			{
				newHeight = targetSize;
				newWidth = (int)(image.Width * ((float)targetSize / (float)image.Height));
			} 
			else 
			{
				newWidth = targetSize;
				newHeight = (int)(image.Height * ((float)targetSize / (float)image.Width));
			}
			
			System.Drawing.Image imgPhoto = System.Drawing.Image.FromFile(imageFile);
			Bitmap bmPhoto = new Bitmap(newWidth, newHeight, PixelFormat.Format24bppRgb);
			// Scaling is the same as in ResizeImageFile. Only the stored resolution differs: 1000
			// DPI instead of 600.
			bmPhoto.SetResolution(1000, 1000);
			Graphics grPhoto = Graphics.FromImage(bmPhoto);
			grPhoto.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			grPhoto.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
			grPhoto.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
			
			grPhoto.DrawImage(imgPhoto, new Rectangle(0, 0, newWidth, newHeight), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel);

			// save image
			MemoryStream memoryStream = new MemoryStream();
			bmPhoto.Save(memoryStream,System.Drawing.Imaging.ImageFormat.Jpeg);
			
			image.Dispose();
			imgPhoto.Dispose();
			bmPhoto.Save(newfile,System.Drawing.Imaging.ImageFormat.Jpeg);
			
			bmPhoto.Dispose();
			grPhoto.Dispose();

			return memoryStream.ToArray();

		}


	}
}
